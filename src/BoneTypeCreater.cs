/*
 * Each time the panel is enabled, destroys the existing BoneTypeUpgradeButton rows under _content
 * and creates one row for every index flagged true in ManagerSaveLoad.TypeGetBone.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoneTypeCreater : MonoBehaviour
{
    public GameObject BoneUpgradeButton;
    public Transform _content;
    private void OnEnable()
    {
        BoneTypeUpgradeButton[] children = _content.GetComponentsInChildren<BoneTypeUpgradeButton>();

        foreach (BoneTypeUpgradeButton child in children)
        {
            child.UpgradeTypeDes();
        }


        for (int i = 0; i < ManagerSaveLoad.TypeGetBone.Length; i++)
        {
            if (ManagerSaveLoad.TypeGetBone[i])
            {
                MakeBoneUpgradeButton(BoneUpgradeButton,i);
            }




        }
    }

    public void MakeBoneUpgradeButton(GameObject boneprefab,int num)
    {
        GameObject boneBtn = Instantiate(boneprefab);
        boneBtn.transform.SetParent(_content);
        // The same index is used in ListBoneLoby.ListBoneStat, so that list must be at least as
        // long as TypeGetBone.
        boneBtn.GetComponent<BoneTypeUpgradeButton>().SetBone(Singleton<ListBoneLoby>.Instance.ListBoneStat[num]);
    }
}
