/*
 * Registers one consumable product for each inAppObjs entry at Start, keeps the controller the
 * store hands back, and turns a paid-purchase callback into rubies. Product IDs come only from
 * GetProductID, so registering, starting and matching a purchase all use the same string.
 * ProcessPurchase(InappType) needs OnInitialized to have run first, because storeController stays
 * null until then.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// 인앱 결제 class: each InappType tier is one consumable product of the store.
/// </summary>
public class ManagerInAppAndroid : Singleton<ManagerInAppAndroid>, IStoreListener
{
    [SerializeField] private InAppObj[] inAppObjs;
    private IStoreController storeController;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        for (int i = 0; i < inAppObjs.Length; i++)
        {
            builder.AddProduct(GetProductID(inAppObjs[i].inappType), ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    public void ProcessPurchase(InappType _type)
    {
        storeController.InitiatePurchase(GetProductID(_type));
    }

    /// <summary>
    /// A paid purchase adds the offer's rubies, shows them and saves.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Matches by rebuilding each entry's ID and comparing it with the purchased product's ID;
        // an ID that matches no entry grants nothing, yet the method still returns Complete.
        for (int i = 0; i < inAppObjs.Length; i++)
        {
            if (GetProductID(inAppObjs[i].inappType) == args.purchasedProduct.definition.id)
            {
                ManagerSaveLoad.Ruby += inAppObjs[i].getRuby;
                // rubyYoubuy totals purchased rubies on its own, apart from the spendable Ruby
                // balance.
                ManagerSaveLoad.rubyYoubuy += inAppObjs[i].getRuby;
                // AllUIReset(true) refreshes the resource display and then saves, so the new
                // balance is stored before Complete is returned to the store.
                Singleton<UIShow>.Instance.AllUIReset(true);
                Singleton<MsgBox>.Instance.MsgShow(inAppObjs[i].getRuby + " 루비를 구매하셨습니다");
            }
        }
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Singleton<MsgBox>.Instance.MsgShow("결제가 완료되지 않았습니다");
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("인앱 결제 초기화 실패 " + error);
    }

    private string GetProductID(InappType _type)
    {
        // Concatenating an enum gives its member name, so a tier named X becomes "ruby_X".
        return "ruby_" + _type;
    }
}
