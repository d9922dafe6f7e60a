/*
 * Opens and closes the game's shared popups. A toast and a success mark hide themselves after
 * ShowTime seconds through ShowAMoment. A story viewer pages through a StoryObj's images. Panels
 * for messages, new bones, book entries and battle results stay open until a button closes them.
 * OpenStoryPanel sets story and storyPage, so it must run before NextStory.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 메시지, 대기, 스토리, 새 뼈, 도감 정보, 전투 결과 패널을 여는 class
/// </summary>
public class MsgBox : Singleton<MsgBox>
{
    public string NeedBone = "뼈 생성 횟수가 부족합니다";
    public string NeedMaxBone = "로비에 뼈가 가득 찼습니다";
    public string MaxLevel = "최고 레벨입니다";
    public string NeedMoney = "재화가 부족합니다";

    [SerializeField] private float ShowTime = 1.5f;
    [SerializeField] private GameObject MsgObj;
    [SerializeField] private Text MsgText;
    [SerializeField] private GameObject GzObj;
    [SerializeField] private GameObject MessagePanel;
    [SerializeField] private Text MessageText;
    [SerializeField] private GameObject WaitPanel;
    [SerializeField] private GameObject StoryPanel;
    [SerializeField] private Image StoryImage;
    [SerializeField] private Text StoryPageText;
    [SerializeField] private GameObject NewBonePanel;
    [SerializeField] private Image NewBoneImage;
    [SerializeField] private Text NewBoneText;
    [SerializeField] private GameObject BookInfoPanel;
    [SerializeField] private Image BookInfoImage;
    [SerializeField] private Text BookInfoNameText;
    [SerializeField] private Text BookInfoDesText;
    [SerializeField] private GameObject BattleEndPanel;
    [SerializeField] private Text BattleEndMoneyText;
    [SerializeField] private Text BattleEndCountText;

    /// <summary>
    /// One hide timer per toast object, so a new show can cancel the old timer instead of being
    /// hidden early by it.
    /// </summary>
    private Coroutine msgRoutine;
    private Coroutine gzRoutine;
    private StoryObj story;
    private int storyPage;

    /// <summary>
    /// 잠깐 보였다가 사라지는 메시지
    /// </summary>
    public void MsgShow(string _msg)
    {
        MsgText.text = _msg;
        msgRoutine = ShowAMoment(MsgObj, msgRoutine);
    }

    /// <summary>
    /// 업그레이드 성공 표시
    /// </summary>
    public void OpenGzObj()
    {
        gzRoutine = ShowAMoment(GzObj, gzRoutine);
    }

    private Coroutine ShowAMoment(GameObject _obj, Coroutine _running)
    {
        // With ShowTime 1.5, a second message shown 1.0s into the first stays a full 1.5s instead
        // of vanishing 0.5s later.
        if (_running != null) StopCoroutine(_running);
        _obj.SetActive(true);
        return StartCoroutine(HideCo(_obj));
    }

    IEnumerator HideCo(GameObject _obj)
    {
        yield return new WaitForSeconds(ShowTime);
        _obj.SetActive(false);
    }

    public void ShowMessagePanel(string _msg)
    {
        MessageText.text = _msg;
        MessagePanel.SetActive(true);
    }

    public void OpenWait(bool _open)
    {
        WaitPanel.SetActive(_open);
    }

    /// <summary>
    /// Shows story n the first time only; the flag is saved before the pages open.
    /// </summary>
    public void OpenStory(int _num)
    {
        // storyOpen is indexed by story number; a story already seen returns at once, so each
        // story shows at most once per save.
        if (ManagerSaveLoad.storyOpen[_num]) return;

        ManagerSaveLoad.storyOpen[_num] = true;
        Singleton<ManagerSaveLoad>.Instance.SaveData();
        OpenStoryPanel(Singleton<StoryShow>.Instance.storyObjs[_num]);
    }

    public void OpenStoryPanel(StoryObj _story)
    {
        story = _story;
        // Every open starts at page 0, even when the same story was left partway through.
        storyPage = 0;
        StoryPanel.SetActive(true);
        ShowStoryPage();
    }

    /// <summary>
    /// 다음 페이지 버튼; the panel closes after the last page.
    /// </summary>
    public void NextStory()
    {
        storyPage++;
        // For a 3-image story, pages show as 1/3 to 3/3; the next press makes storyPage 3, equal
        // to Length, so the panel closes before indexing past the array.
        if (storyPage >= story.Image.Length)
        {
            StoryPanel.SetActive(false);
            return;
        }
        ShowStoryPage();
    }

    private void ShowStoryPage()
    {
        StoryImage.sprite = story.Image[storyPage];
        StoryPageText.text = (storyPage + 1) + "/" + story.Image.Length;
    }

    public void OpenNewBone(Sprite _sprite, string _msg)
    {
        NewBoneImage.sprite = _sprite;
        NewBoneText.text = _msg;
        NewBonePanel.SetActive(true);
    }

    public void OpenBookInfo(BoneStat _bone)
    {
        ShowBookInfo(_bone.BoneSprite, _bone.name, _bone.BoneDes);
    }

    public void OpenBookInfo(MonsterStat _monster)
    {
        ShowBookInfo(_monster.MonSprite, _monster.MonsterName, _monster.MonsterDes);
    }

    private void ShowBookInfo(Sprite _sprite, string _name, string _des)
    {
        BookInfoImage.sprite = _sprite;
        // Adding string.Empty turns a null name or description into "" before it is assigned.
        BookInfoNameText.text = _name + string.Empty;
        BookInfoDesText.text = _des + string.Empty;
        BookInfoPanel.SetActive(true);
    }

    /// <summary>
    /// 메시지, 새 뼈, 도감 정보 패널의 닫기 버튼
    /// </summary>
    public void ClosePopup()
    {
        // All three close together whichever is open; WaitPanel, StoryPanel and BattleEndPanel
        // stay as they are.
        MessagePanel.SetActive(false);
        NewBonePanel.SetActive(false);
        BookInfoPanel.SetActive(false);
    }

    /// <summary>
    /// 전투 결과: the boss fight shows its money and rubies, a stage run its money and kills.
    /// </summary>
    public void OpenBattleEndPanel()
    {
        // Only Boss gets the ruby line; every other place, InBattle and MiniGame included, shows
        // gold and kills.
        if (ManagerSaveLoad.nowPlace == NowPlace.Boss)
        {
            BattleEndMoneyText.text = "획득 골드 : " + CalculatorSCD.Instance.GetThousandCommaText(SC.bossMoney);
            BattleEndCountText.text = "획득 루비 : " + SC.bossRuby;
        }
        else
        {
            BattleEndMoneyText.text = "획득 골드 : " + CalculatorSCD.Instance.GetThousandCommaText(SC.battleMoney);
            BattleEndCountText.text = "처치한 몬스터 : " + SC.battleMonster;
        }
        BattleEndPanel.SetActive(true);
    }

    /// <summary>
    /// 로비로 돌아가기
    /// </summary>
    public void SetGoLoby()
    {
        // The door's close clip loads the scene when it ends, so the scene changes only after the
        // animation.
        Singleton<ScenMoveAni>.Instance.MoveWithAni("Loby");
    }
}
