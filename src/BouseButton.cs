/*
 * One-time reward row. SetBouse copies the FirstBouse title, description, ruby amount and index,
 * and tints the image red if that reward was already claimed. GetRuby pays out only while
 * ManagerSaveLoad.GetFirstBouseRuby is false for this index. It plays the ruby animation and
 * sound, adds the ruby, sets the claimed flag, reruns the FreeBouseFirstCheck check and saves. A
 * second press only plays the fail sound and shows a message.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;



public class BouseButton : MonoBehaviour
{
    int bouseNum;
    string title;
    string des;
    int getRuby;

    [SerializeField]
    Transform rubyStartTr;

    [SerializeField]
    Text titleText;
    [SerializeField]
    Text desText;
    [SerializeField]
    Text rubyText;
    [SerializeField]
    Image image;

    public void SetBouse(FirstBouse firstBouse)
    {
       
        bouseNum = firstBouse.bouseNum;
        title = firstBouse.title;
        des = firstBouse.des;
        getRuby = firstBouse.getRuby;

        titleText.text = title + string.Empty;
        desText.text = des + string.Empty;
        rubyText.text = getRuby + string.Empty;

        // Red marks a claimed reward; an unclaimed one keeps the prefab's colour, since nothing
        // here sets it back.
        if (ManagerSaveLoad.GetFirstBouseRuby[bouseNum])
        {
            image.color = Color.red;
        }

   

    }
   

    public void GetRuby()
    {
        if(!ManagerSaveLoad.GetFirstBouseRuby[bouseNum])
        {
            Singleton<MakeMoneyMove>.Instance.MakeRuby(rubyStartTr);
            Singleton<ManagerEffectSound>.Instance.PlayGoodSound();
            // The ruby and the claimed flag are both changed before SaveData, so one save stores
            // the pair together.
            ManagerSaveLoad.Ruby += getRuby;
            Singleton<UIShow>.Instance.AllUIReset(true);
            ManagerSaveLoad.GetFirstBouseRuby[bouseNum] = true;
            image.color = Color.red;
            // BouseCheck runs after the flag is set, so it sees this claim.
            Singleton<FreeBouseFirstCheck>.Instance.BouseCheck();
            Singleton<ManagerSaveLoad>.Instance.SaveData();
        }
        else
        {
            Singleton<ManagerEffectSound>.Instance.PlayFailSound();
            Singleton<MsgBox>.Instance.MsgShow("이미 받았습니다 ");
        }



    }



    public void BouseButtonDes()
    {
        Destroy(this.gameObject);
    }



}
