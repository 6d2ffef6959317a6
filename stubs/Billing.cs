// Stand-in for the app store's billing (a billing service, not rebuilt). It answers unpaid: nothing
// is owned and no purchase result comes unless a test's own call to AnswerPurchase makes it so.
// The host fills the store's price lists.
namespace Evrerel.BillingSystem
{
	public class Billing
	{
		public enum PurchaseResult
		{
			Complete,
			Owned,
			AnotherSubActive,
			Error
		}

		public static Billing Instance { get; } = new Billing();

		public event Action<string, string, double> onBillingItemUpdated;
		public event Action<string, PurchaseResult> onPurchaseResult;
		public event Action<string[]> onRestoredItems;

		public readonly Dictionary<string, double> itemPrices = new Dictionary<string, double>();
		public readonly Dictionary<string, double> subscriptionPrices = new Dictionary<string, double>();
		readonly List<string> owned = new List<string>();

		public string PublicKey { get; private set; }

		public void InitGoogle(string publicKey) => PublicKey = publicKey;

		public void getItemDetail(string ids) => AnswerPrices(ids, itemPrices);

		public void getSubscriptionDetail(string ids) => AnswerPrices(ids, subscriptionPrices);

		void AnswerPrices(string ids, Dictionary<string, double> priceList)
		{
			foreach (string id in ids.Split(' '))
			{
				if (priceList.TryGetValue(id, out double price))
					onBillingItemUpdated?.Invoke(id, "$" + price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), price);
			}
		}

		public void restoreItems() => onRestoredItems?.Invoke(owned.ToArray());

		public string[] GetRenewableItems() => owned.Where(subscriptionPrices.ContainsKey).ToArray();

		// Only a test calls this: the store's answer to a purchase.
		public void AnswerPurchase(string id, PurchaseResult result)
		{
			if ((result == PurchaseResult.Complete || result == PurchaseResult.Owned) && !owned.Contains(id))
				owned.Add(id);
			onPurchaseResult?.Invoke(id, result);
		}
	}
}
