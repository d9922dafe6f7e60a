/*
 * Rebuilds the boss list each time the panel is enabled. It destroys the existing BossButton
 * children, then creates one StageButton prefab copy per BossInfoObj in array order.
 */
using UnityEngine;

public class BossButtonCreater : MonoBehaviour
{
    public GameObject StageButton;
    public Transform _content;

    [SerializeField]
    BossInfoObj[] bouse;

    void OnEnable()
    {

        // OnEnable runs on every show, so old rows are removed first to prevent duplicates.
        BossButton[] bossButtons = _content.GetComponentsInChildren<BossButton>();

        foreach (var _boss in bossButtons)
        {
            _boss.DesThisObj();
        }




        for (int i = 0; i < bouse.Length; i++)
        {


            MakeButton(StageButton, bouse[i]);
        }
    }


    public void MakeButton(GameObject bossPrefab, BossInfoObj _boss)
    {


        GameObject copyBoss = Instantiate(bossPrefab);
        copyBoss.transform.SetParent(_content);

        copyBoss.GetComponent<BossButton>().SetButton(_boss);


    }

}
