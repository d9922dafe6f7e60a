/*
 * Runs a normal battle stage: on start it loads saved data, builds attack buttons from the saved
 * bone counts, initialises the battle and spawns the first monster without saving.
 * StageSettingMonster is the central step. Each call recomputes the stage's monster count, then
 * either respawns a monster for the current stage or, once KillNum reaches that count, clears the
 * stage, advances StageNum, records the new maximum and unlocks, and spawns the next stage's
 * monster. Spawning first removes existing monsters, then a coroutine adds the new one 0.3 seconds
 * later. The labels, resources and background are refreshed at the end of every call.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManagerInBattle : Singleton<GameManagerInBattle>
{ 
    // 배경이미지를 위함
    [SerializeField]
    Image BG;
    [SerializeField]
    Sprite[] BgSprite;
    /// <summary>
    /// Zero-based stage index copied from SC at start; the label shows it plus one, so StageNum 0
    /// displays as "Stage : 1".
    /// </summary>
    public int StageNum;
    /// <summary>
    /// Kills in the current stage; reset to 0 on a stage clear and compared against StageMonMaxNum
    /// in StageSettingMonster.
    /// </summary>
    public int KillNum;
    /// <summary>
    /// Monster count for the current stage, recomputed from StageNum on each StageSettingMonster
    /// call.
    /// </summary>
    public int StageMonMaxNum;
    [SerializeField]
    Text StageText;
    [SerializeField]
    Text MonsterNumText;
    [SerializeField]
    GameObject ClearPanel;

    /// <summary>
    /// Loading in Awake puts saved values such as BoneNum, MaxStage and storyOpen in place before
    /// Start reads them.
    /// </summary>
    private void Awake()
    {
        Singleton<ManagerSaveLoad>.Instance.LoadData();
    }

    private void Update()
    {
        // 임시 나가기
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Singleton<MsgBox>.Instance.SetGoLoby();
        }

    }
    void Start() 
    {
        ManagerSaveLoad.nowPlace = NowPlace.InBattle;


        StageNum = SC.StageNum;

        BoneButtonCreate();
        Singleton<SC>.Instance.BattleInit();
        Singleton<MsgBox>.Instance.OpenStory(2);
        // Passing false spawns the first monster without writing save data on entry.
        StageSettingMonster(false);
    }

    public void BoneButtonCreate()
    {
        // One attack button per owned bone: BoneNum[i] is the count for bone type i and each
        // button gets ListBoneStat[i], so the two arrays share indices; BoneNum {2, 0, 1} gives
        // two buttons with stat 0 and one with stat 2.
        for (int i = 0; i < ManagerSaveLoad.BoneNum.Length; i++)
        {
            for (int j = 0; j < ManagerSaveLoad.BoneNum[i]; j++)
            {
                Singleton<AttackButtonAdd>.Instance.MakeAttackButton(Singleton<ListBoneBattle>.Instance.BonePrefab,
                    Singleton<ListBoneBattle>.Instance.ListBoneStat[i]);
            }
        }
    }



    public void MakeMonsters()
    {
        #region 몇마리 배치할지 화면에 몇마리 터치할지 때에 따라 정해지는 구문들

        for (int i = 0; i < StageMonMaxNum; i++) // 배치할 몬스터만큼
        {
        }

        #endregion
    }
    public void MakeMonster(int num)
    {
    }

    // 몬스터 스탯, 몇번째 순서의 몬스터인지를 인자값으로 받아옴
    public void MakeMonster(int num, MonsterStat monStat)
    {
        // Existing monsters are removed and the enemy list is emptied before the delayed spawn, so
        // only the new monster ends up tracked.
        Singleton<MakeMonsterBattle>.Instance.DesAllMonster();
        StartCoroutine(MakeMonsterCo(monStat));
    }
    IEnumerator MakeMonsterCo(MonsterStat monStat)
    {
        // The spawn and the HP display happen 0.3 seconds after MakeMonster returns.
        yield return new WaitForSeconds(0.3f);

        Singleton<MakeMonsterBattle>.Instance.MakeMonster(Singleton<ListMonsterBattle>.Instance.MonsterPrefab , monStat);
        Singleton<MonsterHPShow>.Instance.HpShowOn();
    }

    public void SetOffClearPanel()
    {
        ClearPanel.SetActive(false);
    }

    public void StageSettingMonster(bool save = true)
    {

        #region KillNum ,StageNum 참조값 삭제

        // stage 스텟 계산
        StageMonMaxNum = Singleton<CalculatorSCD>.Instance.GetMonsterMaxNum(StageNum);

        // When the kill count is not yet reached, the else branch respawns a monster for the same
        // stage instead.
        if (KillNum >= StageMonMaxNum) // 마지막 남은 몬스터일때(킬넘버 최대에 도달한 경우)
        {
            // Advances only while a monster stat exists for the next stage's group of ten.
            // Example: with 5 entries in Monstat, StageNum 48 gives (48 + 1) / 10 + 1 = 5, so it
            // advances, and StageNum 49 gives 6. Past that point it only logs.
            if ((StageNum + 1) / 10 + 1 <= Singleton<ListMonsterBattle>.Instance.Monstat.Length)
            {
                // Attack buttons are destroyed and rebuilt from BoneNum on each stage clear.
                Singleton<BoneDestoryAll>.Instance.BoneDes();
                BoneButtonCreate();

                ClearPanel.SetActive(true);
                // The clear panel is hidden again 0.6 seconds later by SetOffClearPanel, called by
                // name.
                Invoke("SetOffClearPanel", 0.6f);

                StageNum++;

                KillNum = 0;

                SC.LastStageNum = StageNum;

                // MaxStage only rises here: it is raised to StageNum when the new stage reaches it
                // and stored through ObscuredPrefs as a string.
                if (StageNum >= ManagerSaveLoad.MaxStage)
                {
                    ManagerSaveLoad.MaxStage = StageNum;
                    ObscuredPrefs.SetString("MaxStage", ManagerSaveLoad.MaxStage + string.Empty);
                }

                // The first boss entry unlocks once MaxStage reaches 50; the flag check makes this
                // save run only the first time.
                if (ManagerSaveLoad.MaxStage >= 50 && !ManagerSaveLoad.BossCanEnter[0])
                {
                    ManagerSaveLoad.BossCanEnter[0] = true;
                    Singleton<ManagerSaveLoad>.Instance.SaveData();
                }

                // At most one story opens per clear, chosen by an exact MaxStage value, and each
                // is skipped when its storyOpen flag is set.
                if (ManagerSaveLoad.MaxStage == 101 && !ManagerSaveLoad.storyOpen[4])
                {
                    Singleton<MsgBox>.Instance.OpenStory(4);
                }
                else if (ManagerSaveLoad.MaxStage == 201 && !ManagerSaveLoad.storyOpen[5])
                {
                    Singleton<MsgBox>.Instance.OpenStory(5);
                }
                else if (ManagerSaveLoad.MaxStage == 301 && !ManagerSaveLoad.storyOpen[6])
                {
                    Singleton<MsgBox>.Instance.OpenStory(6);
                }
                else if (ManagerSaveLoad.MaxStage == 400 && !ManagerSaveLoad.storyOpen[7])
                {
                    Singleton<MsgBox>.Instance.OpenStory(7);
                }

                // Recomputed for the new StageNum so the label and the next kill check use the new
                // stage's count.
                StageMonMaxNum = Singleton<CalculatorSCD>.Instance.GetMonsterMaxNum(StageNum);

                MakeMonster(StageNum, Singleton<ListMonsterBattle>.Instance.Monstat[(int)Singleton<CalculatorSCD>.Instance.GetRoundDown(StageNum * 0.1f)]);
                //예를 들어 : stagenum = 1 -. Monstat[0] , Stagenum = 10 -> Monstat[1] , stagenum =21 -> Monstat[2]

            }
            else
            {
                // With no Monstat entry for the next group, the stage stays as it is and no
                // monster is spawned.
                Debug.Log("end game");
            }
        }
        else
        {
            // Same stage: the enemy list is cleared and a monster is respawned from the Monstat
            // entry for StageNum's group of ten.
            Singleton<MakeMonsterBattle>.Instance.ClearAllList();
            MakeMonster(StageNum, Singleton<ListMonsterBattle>.Instance.Monstat[(int)Singleton<CalculatorSCD>.Instance.GetRoundDown(StageNum * 0.1f)]);

        }


        // 스테이지와 몬스터 잡은 수 UI 표시
        StageText.text = "Stage : " + (StageNum + 1);
        // Shows the monster in progress rather than kills made: KillNum 0 with StageMonMaxNum 10
        // reads "1/10".
        MonsterNumText.text = (KillNum + 1) + "/" + StageMonMaxNum;
        Singleton<PlayerStatShow>.Instance.ShowResource();
        #endregion

        // Saving comes after the UI update; Start passes false so entering the battle does not
        // save.
        if (save) Singleton<ManagerSaveLoad>.Instance.SaveData();

        SetBG();

    }

    public void SetBG()
    {
        // The background changes every 100 stages: StageNum 0–99 uses BgSprite[0], 100–199 [1],
        // 200–299 [2], and 300 and above [3], so BgSprite needs at least four entries.
        if (StageNum < 100)
        {
            BG.sprite = BgSprite[0];
        }
        else if (100 <= StageNum && StageNum < 200)
        {
            BG.sprite = BgSprite[1];
        }
        else if (200 <= StageNum && StageNum < 300)
        {
            BG.sprite = BgSprite[2];
        }
        else if (300 <= StageNum && StageNum < 400)
        {
            BG.sprite = BgSprite[3];

        }
        else 
        {
            BG.sprite = BgSprite[3];

        }
    }
}
