/*
 * Supplies the Soomla store with its asset lists and logs store events. SoomlaEvents passes its
 * inspector list of purchase IDs to SoomlaInventory, hands that inventory to
 * SoomlaStore.Initialize and then subscribes its handlers to StoreEvents. Each handler logs to the
 * console and appends to eventLog.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;


namespace Soomla
{
    public class SoomlaInventory : IStoreAssets
    {
        /// <summary>
        /// Static, so GetGoods returns the array built by the most recent constructor call.
        /// </summary>
        public static VirtualGood[] goods; //goods is purchasable virtual items

        public SoomlaInventory(string[] purchases)
        {
            goods = new VirtualGood[purchases.Length];

            for (int i = 0; i < purchases.Length; i++)
            {
                // Each ID becomes a lifetime good bought through the market as a non-consumable
                // item priced 0.99; all of them share the same name and description.
                goods[i] = new LifetimeVG("No Ads", "Test purchase of MANAGED item.",
                                            purchases[i], new PurchaseWithMarket(new MarketItem(purchases[i], MarketItem.Consumable.NONCONSUMABLE, 0.99)));
                Debug.Log("purchaseID:" + purchases[i]);
            }
            Debug.Log("Soomla No. of Purchase items in Goods Array: " + goods.Length);
        }

        public int GetVersion()
        {
            return 0;
        }

        /// <summary>
        /// Currencies, packs and categories are empty arrays, so the goods are the only assets the
        /// store receives.
        /// </summary>
        public VirtualCurrency[] GetCurrencies()
        {
            return new VirtualCurrency[] { };
        }

        public VirtualCurrencyPack[] GetCurrencyPacks()
        {
            return new VirtualCurrencyPack[] { };
        }

        public VirtualCategory[] GetCategories()
        {
            return new VirtualCategory[] { };
        }

        public VirtualGood[] GetGoods()
        {
            Debug.Log("Get Goods call !");
            return goods;
        }
    }
}



public class SoomlaEvents : MonoBehaviour
{
    public string[] purchaseIDs;
    /// <summary>
    /// Grows by plain concatenation without separators, starting from &lt;nothing&gt;.
    /// </summary>
    string eventLog = "<nothing>";

    // Use this for initialization
    void Start()
    {
        Debug.Log("Initialize Soomla Foo Purchase Items No-" + purchaseIDs.Length);
        // The inventory is built from the IDs assigned in the inspector before the store is
        // initialized with it.
        SoomlaStore.Initialize(new SoomlaInventory(purchaseIDs));
        // Start listening for purchasing events
        StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
        StoreEvents.OnMarketPurchase += OnMarketPurchase;
        StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
        StoreEvents.OnItemPurchased += OnItemPurchased;
        StoreEvents.OnUnexpectedErrorInStore += OnUnexpectedErrorInStore;
    }

    public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi)
    {
        Debug.Log("OnMarketPurchaseStarted: " + pvi.ItemId);
        eventLog = eventLog + "OnMarketPurchaseStarted: " + pvi.ItemId;
    }

    public void OnItemPurchaseStarted(PurchasableVirtualItem pvi)
    {
        Debug.Log("OnItemPurchaseStarted: " + pvi.ItemId);
        eventLog = eventLog + "OnItemPurchaseStarted: " + pvi.ItemId;
    }


    public void OnMarketPurchase(PurchasableVirtualItem pvi, string item, Dictionary<string, string> parameters)
    {
        Debug.Log("OnMarketPurchase: " + pvi.ItemId);

        // purchaseIDs is indexed at 0, 1 and 2, so it needs at least three entries or these lines
        // throw IndexOutOfRangeException.
        if (pvi.ItemId == purchaseIDs[0])
        {
            Debug.Log("Test1 Purchased Successfully !");
        }
        if (pvi.ItemId == purchaseIDs[1])
        {
            Debug.Log("Test2 Purchased Successfully !");
        }
        if (pvi.ItemId == purchaseIDs[2])
        {
            Debug.Log("Test3 Purchased Successfully !");
        }
        eventLog = eventLog + "OnMarketPurchase: " + pvi.ItemId;
    }

    public void OnItemPurchased(PurchasableVirtualItem pvi, string item)
    {
        Debug.Log("OnItemPurchased: " + pvi.ItemId);
        eventLog = eventLog + "OnItemPurchased: " + pvi.ItemId;
    }


    public void OnStoreControllerInitialized()
    {
        Debug.Log("OnStoreControllerInitialized");
        eventLog += "OnStoreControllerInitialized";
    }

    public void OnUnexpectedErrorInStore(string err)
    {
        Debug.Log("OnUnexpectedErrorInStore" + err);
        eventLog = eventLog + "OnUnexpectedErrorInStore" + err;
    }

}
