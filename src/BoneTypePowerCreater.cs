/*
 * On each enable, destroys the existing LevelUpBoneUpgrade rows under _content and creates one row
 * per configured BoneTypeObj, in array order, passing each row its asset through SetEnum. Unlike
 * the other lists, no unlock condition filters these entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoneTypePowerCreater : MonoBehaviour
{
    [SerializeField]
    private GameObject BoneUpgradeButton;
    [SerializeField]
    private BoneTypeObj[] boneTypeObj;
    [SerializeField]
    private Transform _content;
    private void OnEnable()
    {
        LevelUpBoneUpgrade[] children = _content.GetComponentsInChildren<LevelUpBoneUpgrade>();

        foreach (LevelUpBoneUpgrade child in children)
        {
            child.DesThisObj();
        }

        for(int i=0; i < boneTypeObj.Length; i++)
        {
            MakeBoneUpgradeButton(BoneUpgradeButton, boneTypeObj[i]);
        }

       
    }

    public void MakeBoneUpgradeButton(GameObject boneprefab, BoneTypeObj boneType)
    {
        GameObject boneBtn = Instantiate(boneprefab);
        boneBtn.transform.SetParent(_content);
        boneBtn.GetComponent<LevelUpBoneUpgrade>().SetEnum(boneType);
    }
}
