using UnityEngine;

/// <summary>
/// Builds the shop list: two info entries, two ad entries, then one row per offer.
/// </summary>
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
        // Both kinds of children are cleared first so re-enabling does not duplicate entries.
        InAppButton[] inApps = _content.GetComponentsInChildren<InAppButton>();

        foreach (var _bouse in inApps)
        {
            _bouse.DesThisObj();
        }

        ForDestory[] forDestories = _content.GetComponentsInChildren<ForDestory>();

        foreach (var _bouse in forDestories)
        {
            _bouse.DesThisObj();
        }

        // Call order sets list order: info, ad, ad2, info2, then offers.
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

        GameObject copyBouse = Instantiate(InfoObj);
        copyBouse.transform.SetParent(_content);
    }

    public void MakeInfoButton2()
    {

        GameObject copyBouse = Instantiate(InfoObj2);
        copyBouse.transform.SetParent(_content);
    }

    public void MakeADButton()
    {

        GameObject copyBouse = Instantiate(AdButton);
        copyBouse.transform.SetParent(_content);
    }

    public void MakeADButton2()
    {

        GameObject copyBouse = Instantiate(AdButton2);
        copyBouse.transform.SetParent(_content);
    }


    public void MakeButton(GameObject bousePrefab, InAppObj _bouse)
    {

        GameObject copyBouse = Instantiate(bousePrefab);
        copyBouse.transform.SetParent(_content);

        copyBouse.GetComponent<InAppButton>().SetButton(_bouse);

    }
}
