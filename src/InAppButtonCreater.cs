/*
 * Rebuilds the store list each time the panel is enabled. It destroys the existing InAppButton
 * rows and every ForDestory-marked row, then appends two info rows, two ad rows and one
 * InAppButton per InAppObj. Each new child goes last, so call order decides on-screen order.
 */
using UnityEngine;

public class InAppButtonCreater : MonoBehaviour
{
    public GameObject InfoObj;
    public GameObject InfoObj2;
    public GameObject BouseButton;
    public GameObject AdButton;
    public GameObject AdButton2;
    public Transform _content;

    [SerializeField]
    InAppObj[] bouse;




    private void OnEnable()
    {
        InAppButton[] inApps = _content.GetComponentsInChildren<InAppButton>();

        foreach (var _inApp in inApps)
        {
            _inApp.DesThisObj();
        }

        // Static rows are only removed if their prefabs carry ForDestory.
        ForDestory[] forDestories = _content.GetComponentsInChildren<ForDestory>();

        foreach (var _forDestory in forDestories)
        {
            _forDestory.DesThisObj();
        }

        // Fixed on-screen order: first info, first ad, second ad, second info, then the purchase
        // items.
        MakeInfoButton();
        MakeADButton();
        MakeADButton2();
        MakeInfoButton2();

        for (int i = 0; i < bouse.Length; i++)
        {
            MakeButton(BouseButton, bouse[i]);
        }

        
    }

    public void MakeInfoButton()
    {

        GameObject copyInfo = Instantiate(InfoObj);
        copyInfo.transform.SetParent(_content);
    }

    public void MakeInfoButton2()
    {

        GameObject copyInfo = Instantiate(InfoObj2);
        copyInfo.transform.SetParent(_content);
    }

    public void MakeADButton()
    {

        GameObject copyAd = Instantiate(AdButton);
        copyAd.transform.SetParent(_content);
    }

    public void MakeADButton2()
    {

        GameObject copyAd = Instantiate(AdButton2);
        copyAd.transform.SetParent(_content);
    }


    public void MakeButton(GameObject inAppPrefab, InAppObj _inApp)
    {

        GameObject copyInApp = Instantiate(inAppPrefab);
        copyInApp.transform.SetParent(_content);

        copyInApp.GetComponent<InAppButton>().SetButton(_inApp);

    }
}
