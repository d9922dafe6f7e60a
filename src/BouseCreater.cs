/*
 * Rebuilds the one-time reward list each time the panel is enabled. It destroys the existing
 * BouseButton children, then creates one prefab copy per FirstBouse asset in array order.
 */
using UnityEngine;

public class BouseCreater : MonoBehaviour
{
    public GameObject BouseButton;
    public Transform _content;

    [SerializeField]
    FirstBouse[] firstBouse;

    private void OnEnable()
    {
        // Old rows are removed first because OnEnable runs on every show.
        BouseButton[] bouseButtons = _content.GetComponentsInChildren<BouseButton>();

        foreach(var _bouse in bouseButtons)
        {
            _bouse.BouseButtonDes();
        }


        for (int i = 0; i < firstBouse.Length; i++)
        {
            MakeBouseButton(BouseButton, firstBouse[i]);
        }
    }


    public void MakeBouseButton(GameObject bousePrefab, FirstBouse _first)
    {
        

        GameObject copyBouse = Instantiate(bousePrefab);
        copyBouse.transform.SetParent(_content);

        copyBouse.GetComponent<BouseButton>().SetBouse(_first);


      
    }


}
