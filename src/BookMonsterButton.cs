/*
 * Codex entry for one monster. It shows the sprite and name, keeps the lock overlay on until the
 * player's MaxStage reaches the monster's StageNumShow, and on OpenInfo passes the stored
 * MonsterStat to MsgBox.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookMonsterButton : MonoBehaviour
{
    int boneNum;
    MonsterStat monStat;
    [SerializeField] Image MainImage;
    [SerializeField] Text NameText;
    [SerializeField] GameObject LockButton;

    int ShowStageNum;

    public void SetButton(MonsterStat monsterStat)
    {
        monStat = monsterStat;
        MainImage.sprite = monsterStat.MonSprite;
        NameText.text = monsterStat.MonsterName;
        ShowStageNum = monsterStat.StageNumShow;

        // MaxStage + 1 <= ShowStageNum is the same as MaxStage < ShowStageNum; with MaxStage 3, a
        // monster shown at stage 4 is locked and one at stage 3 is open.
        if (ManagerSaveLoad.MaxStage + 1 <= ShowStageNum)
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
        Singleton<MsgBox>.Instance.OpenBookInfo(monStat);
    }


    public void DesThisObj()
    {
        Destroy(this.gameObject);
    }




}
