/*
 * Codex entry for one bone. It shows the bone's sprite and name, covers it with the lock overlay
 * while the bone's BoneNum is above ManagerSaveLoad.BoneMaxLevel, and on OpenInfo passes the
 * stored BoneStat to MsgBox.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookBoneButton : MonoBehaviour
{
    int boneNum;
    BoneStat boneStat;
    [SerializeField] Image MainImage;
    [SerializeField] Text NameText;
    [SerializeField] GameObject LockButton;

    public void SetButton(BoneStat bone)
    {
        boneStat = bone;
        boneNum = bone.BoneNum;
        MainImage.sprite = bone.BoneSprite;
        NameText.text = bone.name;

        // The comparison is strict, so a bone whose BoneNum equals BoneMaxLevel counts as
        // unlocked.
        if(ManagerSaveLoad.BoneMaxLevel < boneNum)
        {

            LockButton.SetActive(true);

        }
        else
        {

            LockButton.SetActive(false);

        }


    }


    public void OpenInfo()
    {
        Singleton<MsgBox>.Instance.OpenBookInfo(boneStat);
    }


    public void DesThisObj()
    {
        Destroy(this.gameObject);
    }




}
