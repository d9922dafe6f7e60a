/*
 * Stage selection row. SetButton copies the image, title and stage number from a StageObj and sets
 * the lock overlay from ManagerSaveLoad.MaxStage. GoStage enters the Battle scene only when the
 * player owns at least one bone, passing the stage through the static SC.StageNum.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageButton : MonoBehaviour
{
    private string title;
    private Sprite titleSprite;
    private int StageNum;
    [SerializeField] Text titleText;
    [SerializeField] Image image;
    [SerializeField] GameObject LockObj;


    public void SetButton(StageObj stageobj)
    {

        titleSprite = stageobj.StageImage;

        StageNum = stageobj.stageNum;

        title = stageobj.showText;

        titleText.text = title + string.Empty;

        image.sprite = titleSprite;

        CheckLock();
    }

    public void GoStage()
    {
        // Entry needs a positive bone count from GetBonePoint; otherwise only a message is shown.
        if(Singleton<ManagerSaveLoad>.Instance.GetBonePoint() > 0)
        {

            // SC.StageNum is set before the animated move to the Battle scene, so the value is in
            // place when the change starts.
            SC.StageNum = StageNum;
            Singleton<ScenMoveAni>.Instance.MoveWithAni("Battle");
        }
        else
        {
            Singleton<MsgBox>.Instance.MsgShow("뼈를 하나 이상 생성 하셔야 전투를 할 수 있습니다");
        }




    }

    public void CheckLock()
    {

        // A stage is open when MaxStage is at least its number, so MaxStage 3 opens stages up to
        // 3.
        if(ManagerSaveLoad.MaxStage >= StageNum)
        {
            LockObj.SetActive(false);
        }
        else
        {
            LockObj.SetActive(true);
        }
    }

    public void MoveScen(int num)
    {

    }

    public void DesThisObj()
    {
        
        Destroy(this.gameObject);

    }
}
