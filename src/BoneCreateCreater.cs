/*
 * Rebuilds the bone-creation upgrade list each time the panel is enabled. Existing
 * BoneCreateUpgradeButton children are destroyed first, then one button is created per
 * BoneCreateUpgrade asset under _content. Entries 0–2 and entries 7 onward are always shown;
 * entries 3 to 6 appear only once ManagerSaveLoad.BoneMaxLevel reaches 5, 10, 15 and 20
 * respectively.
 */
using UnityEngine;
using UnityEngine.UI;


public class BoneCreateCreater : MonoBehaviour
{
    public GameObject BoneCreateButton;
    public Transform _content;
    [SerializeField]
    private BoneCreateUpgrade[] BoneUpgrade;


    private void OnEnable()
    {
        BoneCreateUpgradeButton[] children = _content.GetComponentsInChildren<BoneCreateUpgradeButton>();

        foreach(BoneCreateUpgradeButton child in children)
        {
            child.UpgradeButtonDes();
        }


        for(int i = 0; i < BoneUpgrade.Length; i++)
        {
            // The first three upgrades have no unlock condition.
            if(i <3)
            {
                MakeUpgradeButton(BoneCreateButton, BoneUpgrade[i]);
            }
            else if(i>=3 && i<7)
            {
                // Each five levels of BoneMaxLevel unlock one more entry; for example,
                // BoneMaxLevel 12 shows indices 3 and 4 but not 5 or 6.
                if(i == 3)
                {
                    if (ManagerSaveLoad.BoneMaxLevel >=5)
                    {
                        MakeUpgradeButton(BoneCreateButton, BoneUpgrade[i]);
                    }
                }
                else if (i == 4)
                {
                    if (ManagerSaveLoad.BoneMaxLevel >= 10)
                    {
                        MakeUpgradeButton(BoneCreateButton, BoneUpgrade[i]);
                    }
                }
                else if (i == 5)
                {
                    if (ManagerSaveLoad.BoneMaxLevel >= 15)
                    {
                        MakeUpgradeButton(BoneCreateButton, BoneUpgrade[i]);
                    }
                }
                else if (i == 6)
                {
                    if (ManagerSaveLoad.BoneMaxLevel >= 20)
                    {
                        MakeUpgradeButton(BoneCreateButton, BoneUpgrade[i]);
                    }
                }
            }
            else
            {
                MakeUpgradeButton(BoneCreateButton, BoneUpgrade[i]);
            }

          
        }
    }
  
   /// <summary>
   /// Parents the new button under _content and hands it the asset, and Init then fills its texts,
   /// price and level.
   /// </summary>
   public void MakeUpgradeButton(GameObject upgradePrefab, BoneCreateUpgrade _upgrade)
   {
        GameObject Upgradebutton = Instantiate(upgradePrefab);
        Upgradebutton.transform.SetParent(_content);
        Upgradebutton.GetComponent < BoneCreateUpgradeButton>().Init(_upgrade);
   }
}
