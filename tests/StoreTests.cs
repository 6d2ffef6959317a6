/*
 * Drives the store against Billing: prices are set per product id in the constructor, and purchase
 * results are fed in through AnswerPurchase. Cloud values and notification time come in through
 * CloudManager and NotificationScript. Each test relies on the state earlier ones left, from the
 * first one-month purchase to the unlimited access, so priorities fix their order.
 */
using Evrerel.BillingSystem;
using UnityEngine;
using Xunit;
using Xunit.Priority;

/// <summary>
/// Tests in this collection never run in parallel, which the shared singletons require.
/// </summary>
[CollectionDefinition("Store", DisableParallelization = true)]
public class StoreCollection
{
}

// The tests share the StoreManager, the billing and the cloud store, as the app does: they run in
// order, and an unlimited access, once bought, stays.
[Collection("Store")]
[TestCaseOrderer(PriorityOrderer.Name, PriorityOrderer.Assembly)]
public class StoreTests
{
	readonly Billing billing = Billing.Instance;
	readonly StoreManager store = StoreManager.Instance;
	readonly string[] ids;
	readonly List<string> bought = new List<string>();
	readonly List<string> errors = new List<string>();
	readonly List<(string, string)> notifications = new List<(string, string)>();
	int subscriptionChanges;

	/// <summary>
	/// xUnit builds a new instance for each test, so the lists and the counter start empty and
	/// record only that test's events, while the store and billing keep their state.
	/// </summary>
	public StoreTests()
	{
		store.Launch();
		// Ids 0 to 3 get subscription prices and ids 4 to 9 get item prices, each priced at its
		// index plus one, so ids[2] costs 3 and ids[7] costs 8.
		ids = Enumerable.Range(0, 10).Select(store.GetSubscriptionID).ToArray();
		for (int i = 0; i < ids.Length; i++)
			(i < 4 ? billing.subscriptionPrices : billing.itemPrices)[ids[i]] = i + 1;
		store.OnProductBought += bought.Add;
		store.OnStoreError += (title, text) => errors.Add(title);
		store.OnSubscriptionChanged += () => subscriptionChanges++;
		store.OnSubscriptionNotificationReceived += (text, title) => notifications.Add((text, title));
	}

	/// <summary>
	/// The start of today as a whole day number, compared with SubscriptionLimit and passed to Tick
	/// as a time.
	/// </summary>
	static int Today => (int)TimeUtils.StartOfToday();

	[Fact, Priority(0)]
	public void LaunchGetsThePriceOfEveryProduct()
	{
		var answered = new List<string>();
		store.OnProductGotPrice += answered.Add;
		// A second launch answers a price for each of the ten ids once more, while an id with no
		// price gives null.
		store.Launch();
		Assert.Equal(GooglePublicKeys.PublicBase64, billing.PublicKey);
		Assert.Equal(ids.Order(), answered.Order());
		Assert.Equal("$3.00", store.PriceForProduct(ids[2]));
		Assert.Equal("$8.00", store.PriceForProduct(ids[7]));
		Assert.Null(store.PriceForProduct("unknown"));
	}

	[Fact, Priority(1)]
	public void RestoreWithNothingOwnedChangesNothing()
	{
		// Nothing is owned yet, so restoring raises no purchase and the EverHadSub flag stays
		// unset.
		store.Restore();
		Assert.Empty(bought);
		Assert.False(store.SubscriptionIsActive);
		Assert.Null(store.CurrentSubscription);
		Assert.Equal("You have no active subscription.", store.YouHaveString);
		Assert.False(StoreManager.EverHadSubscription);
	}

	[Fact, Priority(2)]
	public void PurchaseResultsBuyOrTellTheError()
	{
		// A completed one-month purchase raises one subscription change and sets the stored
		// EverHadSub pref to 1. The two failing results each report only an error title and leave
		// the subscription as it was.
		billing.AnswerPurchase(ids[0], Billing.PurchaseResult.Complete);
		Assert.Equal(new[] { ids[0] }, bought);
		Assert.Equal(1, subscriptionChanges);
		Assert.True(store.SubscriptionIsActive);
		Assert.Equal("1 month access", store.CurrentSubscription);
		Assert.Equal("You have a subscription: 1 month access.", store.YouHaveString);
		Assert.True(StoreManager.EverHadSubscription);
		Assert.Equal(1, PlayerPrefs.GetInt("EverHadSub", 0));

		billing.AnswerPurchase(ids[1], Billing.PurchaseResult.AnotherSubActive);
		billing.AnswerPurchase(ids[1], Billing.PurchaseResult.Error);
		Assert.Equal(new[] { "Subscription active", "Store error" }, errors);
		Assert.Equal("1 month access", store.CurrentSubscription);
	}

	[Fact, Priority(3)]
	public void RestoreBuysTheOwnedItems()
	{
		// The one-month purchase from the previous test is now owned, so restoring reports it
		// again.
		store.Restore();
		Assert.Equal(new[] { ids[0] }, bought);
		Assert.Equal(1, subscriptionChanges);
	}

	[Fact, Priority(4)]
	public void BuyProductAsWrittenKeepsTheRenewedSubscription()
	{
		Assert.Equal(new[] { ids[4], ids[5], ids[7], ids[8], ids[9] }, new[] { store.GetUnlimID(), store.GetUnlimIDForSLW1(), store.GetUnlockBaseID(), store.GetUnlockPremiumID(), store.GetUnlockPremiumIDforSLW1() });
		Assert.Equal("6M_ACCESS", store.GetTitle(ids[2]));
		Assert.Equal("UNLOCK_FULL", store.GetTitle(ids[9]));
		// An unknown id buys nothing. Buying the six-month id reports it as bought, but the
		// current subscription still reads 1 month access.
		store.BuyProduct("unknown");
		Assert.Empty(bought);
		store.BuyProduct(ids[2]);
		Assert.Equal(new[] { ids[2] }, bought);
		Assert.Equal(1, subscriptionChanges);
		Assert.Equal("1 month access", store.CurrentSubscription);
	}

	[Fact, Priority(5)]
	public void BaseUnlockIsSavedThroughTheCloudStore()
	{
		// The unlock state starts at 0 and becomes 1 once the base unlock completes, without
		// touching the subscription.
		Assert.Equal(0, store.LoadUnlockState());
		billing.AnswerPurchase(ids[7], Billing.PurchaseResult.Complete);
		Assert.True(store.UnlockedBase);
		Assert.Equal(1, store.LoadUnlockState());
		Assert.Equal(0, subscriptionChanges);
		Assert.Equal(new[] { ids[7] }, bought);
	}

	[Fact, Priority(6)]
	public void CloudValuesMergeTheLaterEndAndTheUnlock()
	{
		// A cloud end date later than the local one replaces it, and an earlier one is ignored. A
		// cloud unlock of 0 leaves the local unlock in place.
		CloudManager.Instance.ReceiveIntegerValue(StoreManager.SubscriptionKey, Today + 10);
		Assert.Equal(Today + 10, store.SubscriptionLimit);
		CloudManager.Instance.ReceiveIntegerValue(StoreManager.SubscriptionKey, Today + 5);
		Assert.Equal(Today + 10, store.SubscriptionLimit);
		CloudManager.Instance.ReceiveIntegerValue(StoreManager.UnlockKey, 0);
		Assert.True(store.UnlockedBase);
	}

	[Fact, Priority(7)]
	public void SubscriptionEndIsNotified()
	{
		// With the end at Today + 20, nothing is due now, the three-day reminder is due by Today +
		// 19 and the end notice by Today + 21.
		CloudManager.Instance.ReceiveIntegerValue(StoreManager.SubscriptionKey, Today + 20);
		NotificationScript.Instance.Tick(TimeUtils.GetNowJD());
		Assert.Empty(notifications);
		NotificationScript.Instance.Tick(Today + 19);
		Assert.Equal(new[] { ("Your subscription ends in 3 days.", "Subscription ends soon") }, notifications);
		NotificationScript.Instance.Tick(Today + 21);
		Assert.Equal(("Your subscription has ended.", "Subscription ended"), notifications[1]);
	}

	[Fact, Priority(8)]
	public void UnlimitedAccessEndsTheSubscriptionNotifications()
	{
		// With an end still ahead at Today + 30, the owned unlimited access is reported as the
		// error Subscription remains. Once unlimited is on, no subscription notification fires,
		// even 10 days past that end.
		CloudManager.Instance.ReceiveIntegerValue(StoreManager.SubscriptionKey, Today + 30);
		billing.AnswerPurchase(ids[4], Billing.PurchaseResult.Owned);
		Assert.True(store.UnlockedUnlimited);
		Assert.Equal("Unlimited", store.CurrentSubscription);
		Assert.Equal("You have unlimited access.", store.YouHaveString);
		Assert.Equal(new[] { "Subscription remains" }, errors);
		NotificationScript.Instance.Tick(Today + 40);
		Assert.Empty(notifications);
	}

	[Fact, Priority(9)]
	public void PaidVersionAndFirstVersionAreFoundThroughTheDevice()
	{
		// The opened URL is read from the OpenURL line written to the console, so the console is
		// redirected around the call and then restored.
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		StoreManager.OpenPaidVersion("spring");
		Console.SetOut(console);
		string url = output.ToString().Split('\n').First(line => line.StartsWith("OpenURL: "));
		// The referrer and campaign are escaped together as one query value, so their = and &
		// appear as %3D and %26.
		Assert.EndsWith("&referrer=utm_source%3D" + Application.identifier + "%26utm_campaign%3Dspring", url.Trim());

		Assert.False(StoreManager.HasFirstSolarInstalled);
		// An unrelated installed package does not count as the first version.
		AndroidJavaObject.installedPackages.Add("com.example.other");
		Assert.False(StoreManager.HasFirstSolarInstalled);
		// The first version's package is the paid one's without its number.
		string paid = url.Split("id=")[1].Split('&')[0];
		AndroidJavaObject.installedPackages.Add(paid.TrimEnd('2').ToLowerInvariant());
		Assert.True(StoreManager.HasFirstSolarInstalled);
	}
}
