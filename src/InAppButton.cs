/*
 * Store row for one purchasable item. SetButton copies title, description, image and price from an
 * InAppObj and appends the currency suffix to the price. GetRuby only passes the item's inappType
 * to ManagerInAppAndroid.ProcessPurchase; this class does not credit any ruby itself.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class InAppButton : MonoBehaviour
{
    string title;
    string des;
    int getRuby;
    Sprite titleSprite;
    string priceTobuy;


    [SerializeField]
    Text titleText;
    [SerializeField]
    Text desText;
    [SerializeField]
    Text moneyText;
    [SerializeField]
    Image image;

    InappType inappType;

    public void SetButton(InAppObj inappobj)
    {
        titleSprite = inappobj.inAppImage;
        title = inappobj.inappTitle;
        des = inappobj.inappDes;
        getRuby = inappobj.getRuby;
        inappType = inappobj.inappType;
        priceTobuy = inappobj.priceTobuy + "원";

        titleText.text = title + string.Empty;
        desText.text = des + string.Empty;
        moneyText.text = priceTobuy + string.Empty;
        image.sprite = titleSprite;

    

    }

    public void GetRuby()
    {

        Singleton<ManagerInAppAndroid>.Instance.ProcessPurchase(inappType);


    }



    public void DesThisObj()
    {
        Destroy(this.gameObject);
    }


}
