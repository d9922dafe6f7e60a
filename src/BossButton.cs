/*
 * Boss selection row. SetButton copies the image, index, title and unlock hint from a BossInfoObj,
 * then sets the lock overlay from ManagerSaveLoad.BossCanEnter. MoveBoss hands the chosen boss to
 * the next scene through the static SC.BossNum.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossButton : MonoBehaviour
{
    private Sprite titleSprite;
    private int BossNum;
    private string title;
    [SerializeField] Text titleText;

    [SerializeField] Text howToOpenText;

    [SerializeField] Image image;

    [SerializeField] GameObject LockObj;


   
    public void SetButton(BossInfoObj stageobj)
    {

        titleSprite = stageobj.BossImage;

        BossNum = stageobj.BossNum;

        title = stageobj.showText;

        titleText.text = title;

        image.sprite = titleSprite;


        howToOpenText.text = stageobj.howToOpen;

        CheckBossLock();

    }


    void CheckBossLock()
    {
        // BossNum indexes BossCanEnter directly; a true entry hides the lock overlay.
        if (ManagerSaveLoad.BossCanEnter[BossNum])
        {
            LockObj.SetActive(false);
        }
        else
        {
            LockObj.SetActive(true);
        }
    }

    public void MoveBoss()
    {

        // SC.BossNum is set before the animated move to the Boss scene, so the value is already in
        // place when the change starts.
        SC.BossNum = BossNum;
        Singleton<ScenMoveAni>.Instance.MoveWithAni("Boss");
    }



    public void DesThisObj()
    {

        Destroy(this.gameObject);

    }
}
