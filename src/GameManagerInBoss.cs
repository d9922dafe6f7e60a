/*
 * Runs a boss fight: on start it loads saved data, builds attack buttons from bone counts,
 * initialises the battle, sets the background for the chosen boss and may open the first boss
 * story. StageSettingMonster then rebuilds the buttons, shows the clear panel for 0.7 seconds,
 * spawns the boss prefab for BossNum, shows its name and optionally saves. The boss is spawned
 * without a MonsterStat, through the overload that sends the prefab an Init message.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManagerInBoss : Singleton<GameManagerInBoss>
{
    // 배경이미지를 위함
    [SerializeField]
    Image BG;
    [SerializeField]
    Sprite[] BgSprite;
    /// <summary>
    /// Index into BossPrefab, BossStat and BgSprite, copied from SC.BossNum at start.
    /// </summary>
    public int BossNum;
    [SerializeField]
    Text StageText;
    [SerializeField]
    Text MonsterNumText;
    [SerializeField]
    Text BossNameText;
    [SerializeField]
    GameObject ClearPanel;

    private void Awake()
    {
        Singleton<ManagerSaveLoad>.Instance.LoadData();
    }

    void Start()
    {
        ManagerSaveLoad.nowPlace = NowPlace.Boss;

        BossNum = SC.BossNum;

        BoneButtonCreate();
        Singleton<SC>.Instance.BattleInit();
        // BgSprite must hold an entry for each boss index that can be selected.
        BG.sprite = BgSprite[BossNum];

        // The story for boss 0 opens only while storyOpen[3] is unset.
        if(BossNum == 0 && !ManagerSaveLoad.storyOpen[3])
        {
            Singleton<MsgBox>.Instance.OpenStory(3);
        }

        // Passing false spawns the boss without saving on entry.
        StageSettingMonster(false);
    }

    private void Update()
    {
        // 임시 나가기
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Singleton<MsgBox>.Instance.SetGoLoby();
        }

    }

    public void BoneButtonCreate()
    {
        for (int i = 0; i < ManagerSaveLoad.BoneNum.Length; i++)
        {
            for (int j = 0; j < ManagerSaveLoad.BoneNum[i]; j++)
            {
                Singleton<AttackButtonAdd>.Instance.MakeAttackButton(Singleton<ListBoneBattle>.Instance.BonePrefab,
                    Singleton<ListBoneBattle>.Instance.ListBoneStat[i]);
            }
        }
    }
    public void MakeMonster(int num)
    {
    }

    // 몬스터 스탯, 몇번째 순서의 몬스터인지를 인자값으로 받아옴
    public void MakeMonster(int num, MonsterStat monStat)
    {
        Singleton<MakeMonsterBattle>.Instance.DesAllMonster();
        StartCoroutine(MakeMonsterCo( monStat));
    }
    IEnumerator MakeMonsterCo( MonsterStat monStat)
    {
        yield return new WaitForSeconds(0.3f);

        Singleton<MakeMonsterBattle>.Instance.MakeMonster(Singleton<ListMonsterBattle>.Instance.MonsterPrefab, monStat);
        Singleton<MonsterHPShow>.Instance.HpShowOn();
    }

    public void SetOffClearPanel()
    {
        ClearPanel.SetActive(false);
    }

    public void StageSettingMonster(bool save = true)
    {
        #region KillNum ,StageNum 참조값 삭제

        // Each call removes and rebuilds the attack buttons before spawning the boss.
        Singleton<BoneDestoryAll>.Instance.BoneDes();
        BoneButtonCreate();

        ClearPanel.SetActive(true);
        Invoke("SetOffClearPanel", 0.7f);
       
        // Uses the single-argument overload, which spawns at once and lets the prefab run its own
        // Init, unlike this class's MakeMonster, which waits 0.3 seconds and applies a
        // MonsterStat.
        Singleton<MakeMonsterBattle>.Instance.MakeMonster(Singleton<ListMonsterBattle>.Instance.BossPrefab[BossNum]);
        // BossStat is read here only for the name shown on the label.
        BossNameText.text = Singleton<ListMonsterBattle>.Instance.BossStat[BossNum].MonsterName + string.Empty;
        Singleton<PlayerStatShow>.Instance.ShowResource();
        #endregion

        if (save) Singleton<ManagerSaveLoad>.Instance.SaveData();

        SetBG();
    }

    public void SetBG()
    {

    }
}
