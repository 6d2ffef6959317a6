/*
 * Wraps the platform billing service as a lazily created singleton that tracks prices, purchases
 * and subscription state. Instance builds it, hooks the billing callbacks, and restores the saved
 * subscription limit and unlock flag from CloudManager; Launch must then be called to fill the
 * product list and request details. Billing results flow through OnDetailsUpdated, OnPurchaseItem
 * and OnRestoredItems, which update prices, RenewableItems and unlock state via OnBought and raise
 * the public events. SubscriptionLimit only moves to unlimited and UnlockedBase only to true, and
 * each limit change reschedules the subscription-end local notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using MiniJSON;
using UnityEngine;
using Evrerel;
using Evrerel.BillingSystem;
using Evrerel.Metrics;

public class StoreManager
{
    /// <summary>
    /// Cloud keys holding the subscription limit and the unlock flag as 1 or 0;
    /// RegisterCloudCallback reacts to changes of exactly these two keys.
    /// </summary>
    public static string SubscriptionKey = "Subscription";
    public static string UnlockKey       = "Unlock";

    public delegate void ProductBoughtEvent(string product);
    public delegate void ProductGotPriceEvent(string product);
    public delegate void StoreErrorEvent(string title, string text);
    public delegate void SubscriptionChangedEvent();

    public event ProductBoughtEvent OnProductBought;
    public event SubscriptionChangedEvent OnSubscriptionChanged;
    public event ProductGotPriceEvent OnProductGotPrice;
    public event StoreErrorEvent OnStoreError;


    private static StoreManager    _instance;
    /// <summary>
    /// Product ID to display price; a null value means the product was added but no price has
    /// arrived yet.
    /// </summary>
    private Dictionary<string, string>  prices;
    /// <summary>
    /// Filled only by Init. Positions matter: 0 to 3 are timed subscriptions, 4 to 6 unlimited
    /// access, 7 the base unlock, and 8 and 9 the full unlock.
    /// </summary>
    private string[] productIdentifiers;
    private Dictionary<string, string> productTitles = new Dictionary<string, string>();

    /// <summary>
    /// Timed subscription treated as current; set by OnBought and BuyProduct and read by
    /// SubscriptionIsActive and CurrentSubscription.
    /// </summary>
    private string activeSubscriptionId;
    /// <summary>
    /// Null until first read, then cached from the EverHadSub preference.
    /// </summary>
    private static bool? _everHadSubscription;
    private Billing _billing;

    /// <summary>
    /// Latest list from the billing service's GetRenewableItems, refreshed on every purchase result
    /// and restore.
    /// </summary>
    private string[] renewableItems;

    private string[]  RenewableItems
    {
        get
        {
            return renewableItems;
        }
        set
        {
            // The comparison is by reference, so a new array with equal contents still counts as a
            // change. The error fires only when the length changes to more than one: going from 1
            // to 2 items raises it, while replacing 2 items with another 2 does not.
            if (renewableItems != value)
            {
                var oldLen = 0; if (renewableItems != null) oldLen = renewableItems.Length;
                var newLen = 0; if (value          != null) newLen = value.Length;
                renewableItems = value;
                
                if (oldLen != newLen && newLen > 1)
                {
                    OnStoreError(Localization.Localize("MultipleSubsTitle", "store"), Localization.Localize("MultipleSubsText", "store"));
                    Debug.LogError("Multiple subcriptions");
                }
            }
        }
    }

    /// <summary>
    /// Registers the cloud-change handler and the notification receiver; billing is attached
    /// separately by InitBilling, which Instance calls right after this.
    /// </summary>
    public StoreManager()
    {
        prices = new Dictionary<string, string>();
        RegisterCloudCallback();
        NotificationScript.Instance.Receive += NotificationScript_Receive;
    }
    
    public static bool EverHadSubscription
    {
        get {
            if (_everHadSubscription == null)
                _everHadSubscription = StoreManager.LoadEverHadSub();
            return (bool) _everHadSubscription;
        }

        // Ignores false and records only the first true, writing EverHadSub as 1, so the flag
        // cannot be cleared through this setter.
        set {
            if (!value)
                return;
            if ((_everHadSubscription != null && (bool)_everHadSubscription) || !value)
                return;
            _everHadSubscription = value;
            PlayerPrefs.SetInt("EverHadSub", 1);
        }
    }


    public static StoreManager Instance
    {
        get
        {
            // Only an unlimited limit (Int32.MaxValue) read from storage is applied here; any
            // other stored value is not applied, so _subscriptionLimit starts at 0. The unlock
            // flag is restored when the stored value is 1.
            if (_instance == null)
            {
                _instance = new StoreManager();
                _instance.InitBilling();
                int limit = _instance.LoadCurrentSubscription();
                if (limit == Int32.MaxValue)
                    _instance.SubscriptionLimit = limit;
                _instance.UnlockedBase = _instance.LoadUnlockState() == 1;
            }
            return _instance;
        }
    }

    public void InitBilling()
    {
        // Handlers are added to the billing events on each call, so calling this twice would
        // deliver every callback twice.
        _billing = Billing.Instance;
        _billing.InitGoogle(StoreParameters.StoreKey);
        _billing.onBillingItemUpdated += OnDetailsUpdated;
        _billing.onPurchaseResult     += OnPurchaseItem;
        _billing.onRestoredItems      += OnRestoredItems;
    }
    
    /// <summary>
    /// Builds the product table and title keys, then requests item and subscription details for all
    /// products in one call each.
    /// </summary>
    private void Init()
    {
        productIdentifiers = new [] {"slw2.1monthsub", "slw2.3monthsub", "slw2.6monthsub", "slw2.12monthsub", "slw2.unlimited", "slw2.unlimited_slw1", "slw2.unlimited_sale", "slw2.unlockbase", "slw2.unlockfull", "slw2.unlockfull_slw1"};

        productTitles[productIdentifiers[0]] = "1M_ACCESS";
        productTitles[productIdentifiers[1]] = "3M_ACCESS";
        productTitles[productIdentifiers[2]] = "6M_ACCESS";
        productTitles[productIdentifiers[3]] = "12M_ACCESS";
        productTitles[productIdentifiers[4]] = "UNLIMITED_ACCESS";
        productTitles[productIdentifiers[5]] = "UNLIMITED_ACCESS";
        productTitles[productIdentifiers[6]] = "UNLIMITED_ACCESS";
        productTitles[productIdentifiers[7]] = "UNLOCK_BASE";
        productTitles[productIdentifiers[8]] = "UNLOCK_FULL";
        productTitles[productIdentifiers[9]] = "UNLOCK_FULL";

        // IDs are joined with single spaces, e.g. "slw2.1monthsub slw2.3monthsub ..."; a space is
        // added only once id is non-empty, so there is no leading space.
        string id = string.Empty;
        foreach (var pi in productIdentifiers)
        {
            if (!string.IsNullOrEmpty(id))
                id += " ";
            id += pi;
        }

        _billing.getItemDetail(id);
        _billing.getSubscriptionDetail(id);
    }

    public void Launch()
    {
        Init();
    }

    private void OnDetailsUpdated(string id, string price, double priceValue)
    {
        // Only the formatted price string is kept; the numeric priceValue is dropped.
        OnPriceResponce(id, price);
    }

    private void OnPurchaseItem(string id, Billing.PurchaseResult resultCode)
    {
        // The renewable list is refreshed first so that OnBought sees the current subscriptions
        // when choosing activeSubscriptionId.
        RenewableItems = _billing.GetRenewableItems();

        // Complete and Owned both count as a purchase. AnotherSubActive and Error show store
        // errors, and any other result code does nothing beyond the list refresh.
        if (resultCode == Billing.PurchaseResult.Complete || resultCode == Billing.PurchaseResult.Owned)
        {
            Analytics.LogEvent("Buy", "Complete", id, true);
            OnBought(id);
            return;
        }

        if (resultCode == Billing.PurchaseResult.AnotherSubActive)
        {
            Analytics.LogEvent("Buy", "AnotherSubActive", true);
            OnStoreError(Localization.Localize("AnotherSubActiveTitle", "store"), Localization.Localize("AnotherSubActiveText", "store"));
        }
        if (resultCode == Billing.PurchaseResult.Error)
        {
            Analytics.LogEvent("Buy", "Error", true);
            OnStoreError(Localization.Localize("StoreErrorTitle", "store"), Localization.Localize("StoreErrorText", "store"));
        }
    }

    public void OnRestoredItems(string[] itemIDs)
    {
        // Every restored ID is applied through OnBought, so a restore replays unlocks and limit
        // changes in the order billing reports them.
        RenewableItems = _billing.GetRenewableItems();

        foreach (var id in itemIDs)
        {
            Analytics.LogEvent("Restore", "Complete", id, true);
            OnBought(id);
        }
    }

    /// <summary>
    /// Registers the product with a null price, so PriceForProduct returns null until
    /// OnPriceResponce stores one.
    /// </summary>
    public void AddProduct(string productID)
    {
        prices[productID] = null;
    }
    
    public void Restore()
    {
        _billing.restoreItems();
    }

    /// <summary>
    /// Applies a purchase locally with the same branching as OnBought. IDs not in
    /// productIdentifiers are ignored, because Array.IndexOf returns the lower bound minus one,
    /// here -1, when nothing matches.
    /// </summary>
    public void BuyProduct(string productID)
    {
        var productIndex = Array.IndexOf(productIdentifiers, productID);
        if (productIndex == productIdentifiers.GetLowerBound(0) - 1)
            return;

        Debug.Log("OnBought indexOf " + productIndex + " " + productID);
        
        var callBack = true;
        // Timed subscriptions (indices 0 to 3) become active when billing lists them as renewable
        // or lists nothing at all.
        if (productIndex < 4)
        {
            if (Array.IndexOf(RenewableItems, productID) != RenewableItems.GetLowerBound(0) - 1
                || RenewableItems.Length == 0)
            {
                activeSubscriptionId = productID;
            }
            EverHadSubscription = true;
        }
        else
        {
            // Indices 7 to 9 unlock the base content, and every non-subscription except 7 also
            // sets the limit to unlimited. Index 8 therefore sets both, while index 7 alone skips
            // the OnSubscriptionChanged call below.
            if (productIndex >= 7)
                UnlockedBase = true;

            if (productIndex != 7)
            {
                SubscriptionLimit = Int32.MaxValue;
                if (RenewableItems.Length > 0)
                {
                    OnStoreError(Localization.Localize("SubRemainTitle", "store"), Localization.Localize("SubRemainText", "store"));
                    Debug.LogError("Subscription remains active after unlock");
                }
                EverHadSubscription = true;

            }
            else
            {
                callBack = false;
            }
        }

        if (callBack && OnSubscriptionChanged != null)
        {
            Debug.Log("OnSubscriptionChanged "+productID);
            OnSubscriptionChanged();
        }
        if (OnProductBought != null)
            OnProductBought(productID);
    }

    /// <summary>
    /// Stores or replaces the price, then notifies listeners with just the product ID; they read
    /// the price back through PriceForProduct.
    /// </summary>
    public void OnPriceResponce(string product, string price)
    {
        prices[product] = price;
        if (OnProductGotPrice != null)
            OnProductGotPrice(product);
    }

    /// <summary>
    /// Entry point for purchases and restores confirmed by billing; unknown IDs are ignored.
    /// </summary>
    public void OnBought(string product)
    {
        var productIndex = Array.IndexOf(productIdentifiers, product);
        if (productIndex == productIdentifiers.GetLowerBound(0) - 1)
            return;

        Debug.Log("OnBought indexOf " + productIndex + " " + product);
        
        var callBack = true;
        if (productIndex < 4)
        {
            // When billing lists another subscription as renewable and not this one,
            // activeSubscriptionId keeps its previous value.
            if (Array.IndexOf(RenewableItems, product) != RenewableItems.GetLowerBound(0) - 1
                || RenewableItems.Length == 0)
            {
                activeSubscriptionId = product;
            }
            EverHadSubscription = true;
        }
        else
        {
            if (productIndex >= 7)
                UnlockedBase = true;

            if (productIndex != 7)
            {
                // A store error is raised when billing still reports a renewable subscription
                // after an unlimited or full unlock has been applied.
                SubscriptionLimit = Int32.MaxValue;
                if (RenewableItems.Length > 0)
                {
                    OnStoreError(Localization.Localize("SubRemainTitle", "store"), Localization.Localize("SubRemainText", "store"));
                    Debug.LogError("Subscription remains active after unlock");
                }
                EverHadSubscription = true;

            }
            else
            {
                callBack = false;
            }
        }

        // Subscribers hear OnSubscriptionChanged before OnProductBought.
        if (callBack && OnSubscriptionChanged != null)
        {
            Debug.Log("OnSubscriptionChanged "+product);
            OnSubscriptionChanged();
        }
        if (OnProductBought != null)
            OnProductBought(product);
    }
    
    public string PriceForProduct(string productID)
    {
        if (prices.ContainsKey(productID))
            return prices[productID];
        return null;
    }

    /// <summary>
    /// Indices 0 to 3 give the timed subscriptions; an index outside productIdentifiers throws
    /// IndexOutOfRangeException.
    /// </summary>
    public string GetSubscriptionID(int subscriptionIndex)
    {
        return productIdentifiers[subscriptionIndex];
    }

    public string GetUnlimID()
    {
        return productIdentifiers[4];
    }

    public string GetUnlimIDForSLW1()
    {
        return productIdentifiers[5];
    }

    public string GetUnlockBaseID()
    {
        return productIdentifiers[7];
    }

    public string GetUnlockPremiumID()
    {
        return productIdentifiers[8];
    }

    public string GetUnlockPremiumIDforSLW1()
    {
        return productIdentifiers[9];
    }

    /// <summary>
    /// Returns the localization key for the product, or null for unknown IDs.
    /// </summary>
    public string GetTitle(string productID)
    {
        if (productTitles.ContainsKey(productID))
            return productTitles[productID];
        return null;
    }

    /// <summary>
    /// Whole days left until the limit, counting the limit day as ending half a day later. With a
    /// limit of 100 and now at 98.2, the result is (int)(100.5 - 98.2 + 0.5) = 2. It never drops
    /// below 0, and an unlimited limit returns Int32.MaxValue.
    /// </summary>
    private int DaysLeft
    {
        get
        {
            if (SubscriptionLimit == Int32.MaxValue)
                return Int32.MaxValue;
            
            var now = TimeUtils.GetNowJD();
            var end = SubscriptionLimit + 0.5; // to end of day not begin
            return Math.Max(0, (int) (end - now + 0.5));
        }
    }

    /// <summary>
    /// True with a remembered timed subscription or an unlimited limit; UnlockedBase alone does not
    /// count.
    /// </summary>
    public bool SubscriptionIsActive
    {
        get
        {
            return !String.IsNullOrEmpty(activeSubscriptionId) || UnlockedUnlimited;
        }
    }

    private bool _unlockedBase;
    public bool UnlockedBase
    {
        get
        {
            return _unlockedBase;
        }
        // The flag only goes from false to true, and the cloud save runs only on that change, so
        // repeated true assignments write nothing.
        set
        {
            var oldValue = _unlockedBase;
            _unlockedBase = _unlockedBase || value;
            if (_unlockedBase != oldValue)
                _instance.SaveUnlockState();
        }
    }
                    
    public bool UnlockedUnlimited
    {
        get
        {
            return SubscriptionLimit == Int32.MaxValue;
        }
    }
    /// <summary>
    /// Localized name of the current access: unlimited first, then the title of
    /// activeSubscriptionId, otherwise null.
    /// </summary>
    public string CurrentSubscription
    {
        get
        {
            if (UnlockedUnlimited)
                return Localization.Localize("UNLIMITED", "store");
            if (!String.IsNullOrEmpty(activeSubscriptionId))
            {
                Debug.Log("activeSubscriptionId = " + activeSubscriptionId);
                return Localization.Localize(GetTitle(activeSubscriptionId), "store");
            }
            return null;
        }
    }

    public string YouHaveString
    {
        get
        {
            if (UnlockedUnlimited)
                return Localization.Localize("YOU_HAVE_UNLIMITED", "store");

            // Titles of all renewable items are joined with ", " into the %%SUB_TYPE%% slot; for
            // ["slw2.1monthsub", "slw2.3monthsub"] the slot gets the localized 1M_ACCESS and
            // 3M_ACCESS titles.
            if (RenewableItems != null && RenewableItems.Length > 0)
            {
                string itypes = string.Empty;
                for (int i = 0; i < RenewableItems.Length; i++)
                {
                    if (!string.IsNullOrEmpty(itypes))
                        itypes += ", ";
                    itypes += Localization.Localize(GetTitle(RenewableItems[i]), "store");
                }
                return Localization.Localize("YOU_HAVE_SUBSCRIPTION", "store").Replace("%%SUB_TYPE%%", itypes);
            }
            
            // With no renewable items, the list state is logged and the cancelled text is
            // returned.
            if (RenewableItems == null)
                Debug.Log("RenewableItems  is null");
            else
                Debug.Log("RenewableItems len" + RenewableItems.Length);

            return Localization.Localize("SUBSCRIPTION_CANCELLED", "store");
        }
    }

    /// <summary>
    /// Day-number limit of timed access: Int32.MaxValue means unlimited, and 0 is the value before
    /// anything is set.
    /// </summary>
    private int _subscriptionLimit;
    public int SubscriptionLimit
    {
        get
        {
            return _subscriptionLimit;
        }
        set
        {
            // Once unlimited, the limit is frozen and all later assignments, including cloud
            // merges, are ignored.
            if (_subscriptionLimit == Int32.MaxValue)
                return;

            _subscriptionLimit = value;
            if (OnSubscriptionChanged != null)
                OnSubscriptionChanged();
            
            // Notifications aim at the start of today plus DaysLeft plus half a day; with an
            // unlimited limit, UpdateSubscriptionNotifications only cancels the pending ones.
            double today = TimeUtils.StartOfToday();
            double jd = today + DaysLeft + 0.5;
            UpdateSubscriptionNotifications(jd);
        }
    }

    #region Notifications
    const string SUBSCRIPTION_ENDS_3DAYS_NOTIFICATION_ID = "SUBSCRIPTION_ENDS_3DAYS_NOTIFICATION_ID";
    const string SUBSCRIPTION_ENDED_NOTIFICATION_ID = "SUBSCRIPTION_ENDED_NOTIFICATION_ID";
    const string SUBSCRIPTION_ENDS_3DAYS_TEXT = "SUBSCRIPTION_ENDS_3DAYS_TEXT";
    const string SUBSCRIPTION_ENDED_TEXT = "SUBSCRIPTION_ENDED_TEXT";
    const string SUBSCRIPTION_ENDS_3DAYS_TITLE = "SUBSCRIPTION_ENDS_3DAYS_TITLE";
    const string SUBSCRIPTION_ENDED_TITLE = "SUBSCRIPTION_ENDED_TITLE";

    public delegate void SubscriptionNotificationReceivedEvent(string text, string title);
    public event SubscriptionNotificationReceivedEvent OnSubscriptionNotificationReceived;

    /// <summary>
    /// Both notifications are cancelled first so a changed limit replaces them. The warning is
    /// scheduled three days before endJd and the final one at endJd, each only if that time is
    /// still ahead of now. Exceptions from the notification system are logged and swallowed, so the
    /// limit change still completes.
    /// </summary>
    void UpdateSubscriptionNotifications(double endJd)
    {
        try
        {
            var notifications = NotificationScript.Instance;
            notifications.Cancel(SUBSCRIPTION_ENDS_3DAYS_NOTIFICATION_ID);
            notifications.Cancel(SUBSCRIPTION_ENDED_NOTIFICATION_ID);
            if (UnlockedUnlimited)
                return;

            var now = TimeUtils.GetNowJD();
            if (endJd - 3 > now)
                notifications.Schedule(SUBSCRIPTION_ENDS_3DAYS_NOTIFICATION_ID, endJd - 3, Localization.Localize(SUBSCRIPTION_ENDS_3DAYS_TITLE, "store"), Localization.Localize(SUBSCRIPTION_ENDS_3DAYS_TEXT, "store"));
            if (endJd > now)
                notifications.Schedule(SUBSCRIPTION_ENDED_NOTIFICATION_ID, endJd, Localization.Localize(SUBSCRIPTION_ENDED_TITLE, "store"), Localization.Localize(SUBSCRIPTION_ENDED_TEXT, "store"));
        }
        catch (Exception e)
        {
            Debug.Log("StoreManager.UpdateNotifications: exception: " + e.Message + '\n' + e.StackTrace);
        }
    }
    
    /// <summary>
    /// The three-day ID is checked first, so a payload holding both IDs is reported as the
    /// three-day warning; payloads with neither ID raise nothing.
    /// </summary>
    public void NotificationScript_Receive(object sender, NotificationEventArgs args)
    {
        var dict = args.dict;
        if (dict == null)
            return;

        string text = null;
        string title = null;
        
        if (dict.Contains(SUBSCRIPTION_ENDS_3DAYS_NOTIFICATION_ID))
        {
            text = Localization.Localize(SUBSCRIPTION_ENDS_3DAYS_TEXT, "store");
            title = Localization.Localize(SUBSCRIPTION_ENDS_3DAYS_TITLE, "store");
        }
        else if (dict.Contains(SUBSCRIPTION_ENDED_NOTIFICATION_ID))
        {
            text = Localization.Localize(SUBSCRIPTION_ENDED_TEXT, "store");
            title = Localization.Localize(SUBSCRIPTION_ENDED_TITLE, "store");
        }

        if (text != null && OnSubscriptionNotificationReceived != null)
            OnSubscriptionNotificationReceived(text, title);
    }
        
    #endregion
    
    #region Serialization
    /// <summary>
    /// Logs and returns null when parsing throws.
    /// </summary>
    private static object JsonDeserialize(string json)
    {
        try
        {
            return Json.Deserialize(json);
        }
        catch (Exception e)
        {
            Debug.LogError("StoreManager.JsonDeserialize: error: " + e.Message + " " + e.StackTrace);
        }

        return null;
    }
    #endregion Serialization
    
    #region Social botton click action
    /// <summary>
    /// Opens the market page of the hard-coded package, passing this app's identifier and the
    /// campaign string.
    /// </summary>
    public static void OpenPaidVersion(string campaign)
    {
        var package = "com.renranix.SolarWalk2";
        Market.OpenMarket(package, true, AppIdentifier.ApplicationIdentifier, campaign, false);
    }
    
    /// <summary>
    /// Queries the Android package manager through JNI and returns true on a case-insensitive match
    /// with either of the two package names. Each Java object is disposed by its using block,
    /// including on early return. AndroidJavaClass works only in the Android player.
    /// </summary>
    public static bool HasFirstSolarInstalled
    {
        get
        {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var act = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
            using (var pm = act.Call<AndroidJavaObject>("getApplicationContext").Call<AndroidJavaObject>("getPackageManager"))
            using (var installedPackages = pm.Call<AndroidJavaObject>("getInstalledPackages", 0))
            {
                int count = installedPackages.Call<int>("size");
                for (int i = 0; i < count; i++)
                {
                    using (var obj = installedPackages.Call<AndroidJavaObject>("get", i))
                    {
                        string nextPackage = obj.Get<string>("packageName");
                        if (0 == String.Compare(nextPackage, "com.renranix.SolarWalk",   StringComparison.InvariantCultureIgnoreCase))
                            return true;
                        if (0 == String.Compare(nextPackage, "com.renranix.SolarWalkFree", StringComparison.InvariantCultureIgnoreCase))
                            return true;
                    }
                }
            }
            return false;        
        }
    }
    #endregion Social botton click action

    private void RegisterCloudCallback()
    {
        // Runs whenever a cloud key changes. For the subscription or unlock key, it pairs a
        // default data object with one holding the current local value, then writes the
        // two-argument constructor's result back through Instance's setters. As a result, an
        // unlimited limit stays frozen and the unlock flag can only become true.
        CloudManager.Instance.OnValueChanged +=
            delegate(string keyValue)
        {
            if (keyValue == SubscriptionKey)
            {
                SubscriptionData data0 = new SubscriptionData();
                SubscriptionData data1 = new SubscriptionData();
                data1.SubscriptionValue = Instance.SubscriptionLimit;
                SubscriptionData resultData = new SubscriptionData(data0, data1);
                Instance.SubscriptionLimit = resultData.SubscriptionValue;
            }
            if (keyValue == UnlockKey)
            {
                UnlockData data0 = new UnlockData();
                UnlockData data1 = new UnlockData();
                data1.UnlockValue = Instance.UnlockedBase ? 1 : 0;
                UnlockData resultData = new UnlockData(data0, data1);
                Instance.UnlockedBase = resultData.UnlockValue != 0;
            }
        }
        ;
    }
    
    /// <summary>
    /// Reads the local value of the subscription key, passing 0 as the default.
    /// </summary>
    public int LoadCurrentSubscription()
    {
        return CloudManager.Instance.ReadLocalKeyIntegerValue(SubscriptionKey,0);
    }
             
    public void SaveCurrentSubscription()
    {
        CloudManager.Instance.WriteIntegerValue(SubscriptionKey, Instance.SubscriptionLimit);
    }

    public int LoadUnlockState()
    {
        return CloudManager.Instance.ReadLocalKeyIntegerValue(UnlockKey,0);
    }

    /// <summary>
    /// EverHadSub is kept in PlayerPrefs as 1 or 0; SaveEverHadSub also flushes it with
    /// PlayerPrefs.Save.
    /// </summary>
    public static bool LoadEverHadSub()
    {
        return PlayerPrefs.GetInt("EverHadSub", 0) == 1;
    }

    public static void SaveEverHadSub(bool v)
    {
        PlayerPrefs.SetInt("EverHadSub", v ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Writes the unlock flag to the cloud key as 1 or 0; UnlockedBase calls this only when the
    /// flag first turns true.
    /// </summary>
    public void SaveUnlockState()
    {
        CloudManager.Instance.WriteIntegerValue(UnlockKey, Instance.UnlockedBase ? 1 : 0);
    }
}
