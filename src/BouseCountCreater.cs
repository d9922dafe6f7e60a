/*
 * Rebuilds the counter-reward list each time the panel is enabled. It destroys the existing
 * BouseCountButton children, then creates one prefab copy per CountBouseNum asset in array order.
 */
using UnityEngine;

public class BouseCountCreater : MonoBehaviour
{
    public GameObject BouseButton;
    public Transform _content;

    [SerializeField]
    CountBouseNum[] bouse;

     private void OnEnable()
    {
        // Old rows are removed first because OnEnable runs on every show.
        BouseCountButton[] bouseButtons = _content.GetComponentsInChildren<BouseCountButton>();

        foreach (var _bouse in bouseButtons)
        {
            _bouse.BouseButtonDes();
        }


        for (int i = 0; i < bouse.Length; i++)
        {
            MakeBouseButton(BouseButton, bouse[i]);
        }
    }


    public void MakeBouseButton(GameObject bousePrefab, CountBouseNum _bouse)
    {


        GameObject copyBouse = Instantiate(bousePrefab);
        copyBouse.transform.SetParent(_content);

        copyBouse.GetComponent<BouseCountButton>().SetBouse(_bouse);



    }
}
