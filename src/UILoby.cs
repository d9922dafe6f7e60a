using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 로비씬 UI 관련 class
/// </summary>
public class UILoby : Singleton<UILoby>
{
    //Up-->Upgrade
    [SerializeField] private GameObject BoneTypeUpgradePanel;
    /// <summary>
    /// BonePowerUpgradePanel, BoneCreateUpgradePanel, ArtifactUpgradePanel and BattlePanel share
    /// one slot with BoneTypeUpgradePanel, so each Open method here turns the other four off to
    /// keep exactly one of them showing.
    /// </summary>
    [SerializeField] private GameObject BonePowerUpgradePanel;
    [SerializeField] private GameObject BoneCreateUpgradePanel;
    [SerializeField] private GameObject ArtifactUpgradePanel;
    [SerializeField] private GameObject BattlePanel;
    /// <summary>
    /// CloseUpgradeButton is turned on by every upgrade Open method and off by CloseUpgradePanel,
    /// so its state follows whether an upgrade panel is showing.
    /// </summary>
    [SerializeField] private GameObject CloseUpgradeButton;

    /// <summary>
    /// BousePanel, BouseCountPanel, InAppPanel and BookPanel form a second group with
    /// CloseBouseButton, handled the same way as the upgrade group.
    /// </summary>
    [SerializeField] private GameObject BousePanel;
    [SerializeField] private GameObject BouseCountPanel;
    [SerializeField] private GameObject InAppPanel;
    [SerializeField] private GameObject BookPanel;
    [SerializeField] private GameObject CloseBouseButton;

    [SerializeField] private GameObject ConfigPanel;
    [SerializeField] private GameObject CloudPanel;
    [SerializeField] private GameObject[] CloudSave;
    [SerializeField] private GameObject[] CloudLoad;
    [SerializeField] private GameObject RankPanel;
    [SerializeField] private GameObject GameClosePanel;
    /// <summary>
    /// 랭킹을 오픈하는 함수
    /// </summary>
    /// <param name="open">오픈할지 닫을지 bool 값</param>
    public void SetRank(bool open)
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        // The ranking check runs only on open, so closing the panel never triggers a ranking
        // request.
        if (open)
        {
            ManagerSaveLoad.Instance.CheckAllrank();
        }

        RankPanel.SetActive(open);
    }

    /// <summary>
    /// 설정을 오픈 또는 닫는 함수
    /// </summary>
    /// <param name="open">오픈할지 닫을지 bool 값</param>
    public void SetConfig(bool open)
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        ConfigPanel.SetActive(open);
    }

    /// <summary>
    /// 클라우드 세이브를 오픈 또는 닫는 함수
    /// </summary>
    /// <param name="open">오픈할지 닫을지 bool 값</param>
    public void SetCloud(bool open)
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        // The save time check runs only when the panel opens, before it becomes visible.
        if (open)
            ManagerSaveLoad.Instance.SaveTimeCheck();

        CloudPanel.SetActive(open);
    }

    /// <summary>
    /// 특정 오브젝트를 오픈하는 함수
    /// </summary>
    public void OpenCloudSave()
    {
        // Save and load share CloudPanel; this method and OpenCloudLoad flip which set of objects
        // shows inside it before opening it.
        for (int i = 0; i < CloudSave.Length; i++)
        {
            CloudSave[i].SetActive(true);
        }
        for (int i = 0; i < CloudLoad.Length; i++)
        {
            CloudLoad[i].SetActive(false);
        }

        // This open plays the button sound through SetCloud, unlike the loops above.
        SetCloud(true);
    }

    /// <summary>
    /// 특정 오브젝트를 오픈하는 함수
    /// </summary>
    public void OpenCloudLoad()
    {
        for (int i = 0; i < CloudSave.Length; i++)
        {
            CloudSave[i].SetActive(false);
        }
        for (int i = 0; i < CloudLoad.Length; i++)
        {
            CloudLoad[i].SetActive(true);
        }

        SetCloud(true);
    }

    /// <summary>
    /// 뼈의 종류 업그레이드 패널을 오픈하는 함수
    /// </summary>
    public void OpenBoneTypePanel()
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        BoneTypeUpgradePanel.SetActive(true);
        BonePowerUpgradePanel.SetActive(false);
        BoneCreateUpgradePanel.SetActive(false);
        ArtifactUpgradePanel.SetActive(false);
        BattlePanel.SetActive(false);
        CloseUpgradeButton.SetActive(true);
    }

    /// <summary>
    /// 뼈의 공격력 업그레이드 패널을 오픈하는 함수
    /// </summary>
    public void OpenBonePowerPanel()
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        BoneTypeUpgradePanel.SetActive(false);
        BonePowerUpgradePanel.SetActive(true);
        BoneCreateUpgradePanel.SetActive(false);
        ArtifactUpgradePanel.SetActive(false);
        BattlePanel.SetActive(false);
        CloseUpgradeButton.SetActive(true);
    }

    /// <summary>
    /// 뼈의 생산 업그레이드 패널을 오픈하는 함수
    /// </summary>
    public void OpenBoneCreatePanel()
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        BoneTypeUpgradePanel.SetActive(false);
        BonePowerUpgradePanel.SetActive(false);
        BoneCreateUpgradePanel.SetActive(true);
        ArtifactUpgradePanel.SetActive(false);
        BattlePanel.SetActive(false);
        CloseUpgradeButton.SetActive(true);
    }

    /// <summary>
    /// 아티팩트 업그레이드 패널을 오픈하는 함수
    /// </summary>
    public void OpenArtfactPanel()
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        BoneTypeUpgradePanel.SetActive(false);
        BonePowerUpgradePanel.SetActive(false);
        BoneCreateUpgradePanel.SetActive(false);
        ArtifactUpgradePanel.SetActive(true);
        BattlePanel.SetActive(false);
        CloseUpgradeButton.SetActive(true);
    }

    /// <summary>
    /// 전투 업그레이드 패널을 오픈하는 함수
    /// </summary>
    public void OpenBattlePanel()
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        BoneTypeUpgradePanel.SetActive(false);
        BonePowerUpgradePanel.SetActive(false);
        BoneCreateUpgradePanel.SetActive(false);
        ArtifactUpgradePanel.SetActive(false);
        BattlePanel.SetActive(true);
        CloseUpgradeButton.SetActive(true);
    }

    /// <summary>
    /// 업그레이드 패널을 닫는 함수
    /// </summary>
    public void CloseUpgradePanel()
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        BoneTypeUpgradePanel.SetActive(false);
        BonePowerUpgradePanel.SetActive(false);
        BoneCreateUpgradePanel.SetActive(false);
        ArtifactUpgradePanel.SetActive(false);
        CloseUpgradeButton.SetActive(false);
        BattlePanel.SetActive(false);
    }

    /// <summary>
    /// 뼈 패널을 오픈하는 함수
    /// </summary>
    public void OpenBousePanel()
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        BousePanel.SetActive(true);
        BouseCountPanel.SetActive(false);
        InAppPanel.SetActive(false);
        CloseBouseButton.SetActive(true);
        BookPanel.SetActive(false);
    }

    /// <summary>
    /// 뼈 카운트 패널을 오픈하는 함수
    /// </summary>
    public void OpenBouseCountPanel()
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        BousePanel.SetActive(false);
        BouseCountPanel.SetActive(true);
        InAppPanel.SetActive(false);
        CloseBouseButton.SetActive(true);
        BookPanel.SetActive(false);
    }

    /// <summary>
    /// 인앱결제 패널을 오픈하는 함수
    /// </summary>
    public void OpenInAppPanel()
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        BousePanel.SetActive(false);
        BouseCountPanel.SetActive(false);
        BookPanel.SetActive(false);
        InAppPanel.SetActive(true);
        CloseBouseButton.SetActive(true);
    }

    /// <summary>
    /// 뼈의 도감 패널을 오픈하는 함수
    /// </summary>
    public void OpenBookPanel()
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        BousePanel.SetActive(false);
        BouseCountPanel.SetActive(false);
        InAppPanel.SetActive(false);
        BookPanel.SetActive(true);
        CloseBouseButton.SetActive(true);
    }

    /// <summary>
    /// 뼈 패널을 닫는 함수
    /// </summary>
    public void CloseBousePanel()
    {
        ManagerEffectSound.Instance.PlayButtonSound();

        BousePanel.SetActive(false);
        BouseCountPanel.SetActive(false);
        InAppPanel.SetActive(false);
        BookPanel.SetActive(false);
        CloseBouseButton.SetActive(false);
    }

    /// <summary>
    /// 모든 로비 UI를 닫는 함수
    /// </summary>
    public void CloseEveryThing()
    {
        BoneTypeUpgradePanel.SetActive(false);
        BonePowerUpgradePanel.SetActive(false);
        BoneCreateUpgradePanel.SetActive(false);
        ArtifactUpgradePanel.SetActive(false);
        BattlePanel.SetActive(false);
        CloseUpgradeButton.SetActive(false);
        BousePanel.SetActive(false);
        BouseCountPanel.SetActive(false);
        InAppPanel.SetActive(false);
        BookPanel.SetActive(false);
        CloseBouseButton.SetActive(false);
        ConfigPanel.SetActive(false);
        CloudPanel.SetActive(false);
        RankPanel.SetActive(false);
        GameClosePanel.SetActive(false);
    }

    /// <summary>
    /// 모든 로비 UI가 닫혀있는지 체크하는 함수
    /// </summary>
    /// <returns>UI가 하나라도 열려있다면 true</returns>
    public bool SomethingOpen()
    {
        // Each close button counts as open, so a visible close button alone keeps the back key in
        // close mode rather than quit mode.
        if (BoneTypeUpgradePanel.activeSelf || BonePowerUpgradePanel.activeSelf || BoneCreateUpgradePanel.activeSelf ||
            ArtifactUpgradePanel.activeSelf || BattlePanel.activeSelf || CloseUpgradeButton.activeSelf ||
            BousePanel.activeSelf || BouseCountPanel.activeSelf || InAppPanel.activeSelf || BookPanel.activeSelf ||
            CloseBouseButton.activeSelf || ConfigPanel.activeSelf || CloudPanel.activeSelf || RankPanel.activeSelf ||
            GameClosePanel.activeSelf)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 게임 종료 패널을 여는 함수
    /// </summary>
    /// <param name="open">오픈 여부 bool 값</param>
    public void SetGameClosePanel(bool open)
    {
        // This method plays no button sound, unlike the other panel toggles, because Update calls
        // it directly from the back key.
        GameClosePanel.SetActive(open);
    }

    /// <summary>
    /// 게임을 종료하는 함수
    /// </summary>
    public void CloseGame()
    {
        // Application.Quit has no effect in the Unity editor, so this only closes a built player.
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
        //백버튼 클릭 이벤트
        if (SomethingOpen())
        {
            //열려있는 모든 UI닫기
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // A single back press closes every lobby panel at once, not just the top one.
                CloseEveryThing();
            }
        }
        else
        {
            //뒤로가기 누를 시 게임 종료 패널 열기
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // The quit prompt opens only when nothing else is open, so a first back press
                // closes panels and a second one asks to quit.
                SetGameClosePanel(true);
            }
        }
    }
}
