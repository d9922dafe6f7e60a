/*
 * Drives the battle, boss and mini game scenes with the player's commands and checks what they
 * print and save. Prefs go in through Save before a scene opens, and EnterBattle sets the stage
 * and opens Battle. Hold freezes the monster at a chosen offset so that each hit's accuracy is
 * fixed. Popup and Health then read the latest damage text and the monster's HP, so most tests
 * trace one hit at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The battle, boss and mini game jobs (11, 12 and 23 to 29), through the player's scenes.</summary>
public class BattleTests : GameTest
{
    private static void EnterBattle(int stage)
    {
        // The stage is set before Open because the scene is expected to read it while loading; the
        // 0.4 s of frames then let its setup finish before the test acts.
        SC.StageNum = stage;
        Open("Battle");
        Do("wait 0.4");
    }

    /// <summary>Stops the monster's walk at that distance from the middle of CheckMonster's boxes.</summary>
    private static MonsterDisplay Hold(float dx)
    {
        MonsterDisplay monster = Find<MonsterDisplay>();
        // The animator is both switched off and given zero speed, so that no later frame moves the
        // monster away from the offset set below.
        monster.animator.enabled = false;
        monster.animator.speed = 0f;
        monster.transform.localPosition = new Vector3(dx, 0f, 0f);
        return monster;
    }

    /// <summary>
    /// The last active DamageText is taken as the newest hit's popup, so a test reads it right
    /// after each attack.
    /// </summary>
    private static string Popup() => FindAll<DamageText>().Last().GetComponent<Text>().text;

    /// <summary>
    /// Returned as a double so that tests can compare tuples such as ("2", 78.0).
    /// </summary>
    private static double Health() => Find<MonsterHP>().monHP;

    [Fact]
    public void StageSelectEntersTheBattleAtThatStageAndIsRefusedWithNoBone()
    {
        EnterLoby();
        // With no bone saved, the third stage button is refused with a message.
        Do("UILoby.OpenBattlePanel", "StageButton#3.GoStage");
        Assert.Contains("MsgText: 뼈를 하나 이상 생성 하셔야 전투를 할 수 있습니다", Screen());

        Save("BoneNum0", 1);
        EnterLoby();
        // The wait of 1 s covers the door closing and the scene load, which the door test places
        // between 0.4 and 0.6 s.
        Do("UILoby.OpenBattlePanel", "StageButton#3.GoStage", "wait 1");
        Assert.Equal("Battle", EngineHost.ActiveScene);
        // Shown stage numbers run one above the stage index, as the kill test shows.
        Assert.Contains("StageText: Stage : 21", Screen());
    }

    [Fact]
    public void BossSelectShowsTheOpenedBossAndEntersItsFight()
    {
        Save("BossCanEnter0", true);
        EnterLoby();
        Do("UILoby.OpenBattlePanel");
        // One flag per boss button, telling whether its LockObj child is active. Only boss 0 is
        // saved as open, so it alone is unlocked among the first three, and nine buttons are
        // locked in all.
        bool[] locked = FindAll<BossButton>().Select(b => Build.Find(b.transform, "LockObj").activeSelf).ToArray();
        Assert.Equal(new[] { false, true, true }, locked.Take(3));
        Assert.Equal(9, locked.Count(l => l));

        // MoveBoss on the first, open button enters the Boss scene for the first boss.
        Do("BossButton.MoveBoss", "wait 1");
        Assert.Equal("Boss", EngineHost.ActiveScene);
        Assert.Contains("BossNameText: 보스 1", Screen());
    }

    [Fact]
    public void AttacksHitWithTheAccuracyOfWhereTheMonsterIsAndSpendTheWeaponsUses()
    {
        Save("BoneNum0", 1);
        Save("BoneNum2", 1);
        SC.StageNum = 100;
        Open("Battle");
        // Waits for the monster's HP component rather than for a fixed time.
        Until(() => Find<MonsterHP>() != null);
        Assert.Equal(2, FindAll<RealAttack>().Length);

        Hold(0f);
        Do("RealAttack.AttackMon");
        // The monster starts at 80 HP (the bar shows 78/80). A centred hit shows 2 and leaves 78,
        // and the weapon drops to 2 of 3 uses.
        Assert.Equal(("2", 78.0), (Popup(), Health()));
        Assert.Equal(78 / 80f, Build.Find(Find<MonsterHPShow>().transform, "HpImage").GetComponent<Image>().fillAmount, 3);
        Assert.Contains("MaxAttackText: 2/3", Screen());
        // At offsets 200, 350 and 450 the second weapon shows 4, 3 and Miss, so accuracy falls
        // with distance from the box middle; HP goes 78 - 4 - 3 = 71.
        Hold(200f);
        Do("RealAttack#2.AttackMon");
        Assert.Equal("4", Popup());
        Hold(350f);
        Do("RealAttack#2.AttackMon");
        Assert.Equal("3", Popup());
        Hold(450f);
        Do("RealAttack#2.AttackMon");
        Assert.Equal("Miss", Popup());
        Assert.Equal(71, Health());

        // Three uses spend the second weapon, which is gone a tenth of a second later, leaving
        // one.
        Do("wait 0.1");
        Assert.Single(FindAll<RealAttack>());
    }

    [Fact]
    public void MonsterStatesDoubleCancelChangeOrBreakTheHit()
    {
        Save("BoneNum0", 4);
        EnterBattle(100);
        // Every hit here is at offset 200, so only the monster's state changes between hits.
        MonsterDisplay monster = Hold(200f);

        // In WeakTime the hit takes 80 to 78, and a message marks the timing.
        monster.ChangeState(MonsterState.WeakTime);
        Do("RealAttack.AttackMon");
        Assert.Equal(78, Health());
        Assert.Contains("MsgText: 약한 타이밍입니다 공격하세요", Screen());
        // When Immune, the hit is a Miss and does no damage.
        monster.ChangeState(MonsterState.Immune);
        Do("RealAttack.AttackMon");
        Assert.Equal(("Miss", 78.0), (Popup(), Health()));
        // In PatternChanger the hit still lands (78 to 77) and the walk speed is redrawn within
        // 0.8 to 1.2. The speed image is bluish below 0.95, white below 1.1 and red above that.
        monster.ChangeState(MonsterState.PatternChanger);
        Do("RealAttack.AttackMon");
        Assert.Equal(77, Health());
        float speed = monster.animator.speed;
        Assert.InRange(speed, 0.8f, 1.2f);
        Assert.Equal(speed < 0.95f ? new Color(0.5f, 0.5f, 1f, 1f) : speed < 1.1f ? Color.white : Color.red, monster.SpeedImage.color);

        // In WeaponBreaker the hit does no damage, and both weapons stay until WeaponBreak is
        // called; one of them is gone 0.1 s after that call.
        monster.ChangeState(MonsterState.WeaponBreaker);
        Do("RealAttack.AttackMon", "wait 0.1");
        Assert.Equal(77, Health());
        Assert.Equal(2, FindAll<RealAttack>().Length);
        Assert.Contains("MsgText: 몬스터가 무기를 파괴시켜버립니다", Screen());
        monster.WeaponBreak();
        Do("wait 0.1");
        Assert.Single(FindAll<RealAttack>());
    }

    [Fact]
    public void AKillPaysAndClearingTheQuotaBringsTheNextStageAndItsRewards()
    {
        Save("BoneNum6", 2);
        Save("MaxStage", 100);
        EnterBattle(100);
        // Stage index 100 uses background bg_101, and later index 101 shows Stage : 102.
        Assert.Equal("bg_101", Build.Find(Find<GameManagerInBattle>().transform, "BG").GetComponent<Image>().sprite.name);

        Hold(0f);
        // One centred hit kills. It pays 69 gold, counted for the battle too, and moves the stage
        // to 101. Both weapons refill to 3/3, MaxStage becomes 101, and boss 0 and story 4 open.
        Do("RealAttack.AttackMon", "wait 1");
        Assert.Equal(69.0, (double)ManagerSaveLoad.Money);
        Assert.Equal((69f, 1), (SC.battleMoney, SC.battleMonster));
        Assert.Contains("StageText: Stage : 102", Screen());
        Assert.Equal(new[] { "3/3", "3/3" }, FindAll<RealAttack>().Select(r => r.MaxAttackText.text));
        Assert.Equal("101", Saved("MaxStage"));
        Assert.Equal("True", Saved("BossCanEnter0"));
        Assert.Equal("True", Saved("storyOpen4"));
        Assert.Equal("monsterNameText: 몬스터 11", Screen().Split('\n').First(l => l.StartsWith("monsterNameText")));

        // The quota of the last stage of the last monster group brings no further stage.
        int last = Find<ListMonsterBattle>().Monstat.Length * 10 - 1;
        // With n monster groups of ten stages each, the last index is 10n - 1.
        EnterBattle(last);
        GameManagerInBattle manager = Find<GameManagerInBattle>();
        // One kill short of the quota and 1 HP left, so the next hit clears the quota at the last
        // stage. The index must stay put, and no IndexOutOfRange text may be printed.
        manager.KillNum = manager.StageMonMaxNum - 1;
        Hold(0f);
        Find<MonsterHP>().monHP = 1;
        Do("RealAttack.AttackMon", "wait 1");
        Assert.Equal(last, manager.StageNum);
        Assert.DoesNotContain("IndexOutOfRange", Printed);
    }

    [Fact]
    public void AutoAttackStrikesWithTheFirstWeaponEachPeriodUntilSwitchedOff()
    {
        Save("BoneNum0", 2);
        EnterBattle(100);
        Hold(0f);
        // 37 seconds bring one automatic strike with the first weapon, taking it from 3/3 to 2/3.
        Do("wait 37");
        Assert.Equal("2/3", Find<RealAttack>().MaxAttackText.text);

        // SetAutoAttack switches auto attack off and saves False; 40 further seconds then spend no
        // use.
        Do("BoneDestoryAll.SetAutoAttack", "wait 40");
        Assert.Equal("2/3", Find<RealAttack>().MaxAttackText.text);
        Assert.Equal("False", Saved("AutoAttack"));
    }

    [Fact]
    public void WithNoWeaponLeftTheEndPanelShowsTheResultsAndEscapeGoesBack()
    {
        Save("BoneNum0", 1);
        EnterBattle(0);
        // At offset 600 every hit misses, so three attacks spend the weapon and earn no gold and
        // no kill.
        Hold(600f);
        // The end panel is not up 1.9 s after the attacks but is up by 2.1 s.
        Do("RealAttack.AttackMon", "RealAttack.AttackMon", "RealAttack.AttackMon", "wait 1.9");
        Assert.DoesNotContain("BattleEndMoneyText", Screen());
        Do("wait 0.2");
        Assert.Contains("BattleEndMoneyText: 획득 골드 : 0", Screen());
        Assert.Contains("BattleEndCountText: 처치한 몬스터 : 0", Screen());

        // Escape from the end panel returns to the lobby within 0.6 s.
        Do("key Escape", "wait 0.6");
        Assert.Equal("Loby", EngineHost.ActiveScene);
    }

    [Fact]
    public void BossKillPaysMoneyAndRubiesOpensTheNextBossAndShowsTheEndPanel()
    {
        Save("BoneNum6", 3);
        SC.BossNum = 0;
        Open("Boss");
        Do("wait 0.1");
        Assert.Contains("BossNameText: 보스 1", Screen());
        Assert.Contains("StoryPageText: 1/3", Screen());

        Hold(0f);
        // Two centred hits kill boss 0.
        Do("RealAttack.AttackMon", "RealAttack.AttackMon", "wait 0.1");
        // The kill pays 500 gold and 10 rubies and opens boss 1. It also starts a cooldown near
        // 300 s in slot 4, which is still above 298 after 0.1 s.
        Assert.Equal((500.0, 10f), ((double)ManagerSaveLoad.Money, (float)ManagerSaveLoad.Ruby));
        Assert.Equal("True", Saved("BossCanEnter1"));
        Assert.True(ManagerSaveLoad.EnterCoolTime[4] > 298f);
        Assert.Contains("BattleEndMoneyText: 획득 골드 : 500", Screen());
        Assert.Contains("BattleEndCountText: 획득 루비 : 10", Screen());
        Assert.Null(Find<MonsterHP>());

        // Hits in one frame that each leave the boss at zero pay once.
        Open("Boss");
        Do("wait 0.1");
        Hold(0f);
        // All weapons strike within one frame, yet the totals rise by one payment only: 500 and 10
        // become 1000 and 20.
        foreach (RealAttack attack in FindAll<RealAttack>()) attack.AttackMon();
        Do("wait 0.1");
        Assert.Equal((1000.0, 20f), ((double)ManagerSaveLoad.Money, (float)ManagerSaveLoad.Ruby));
    }

    [Fact]
    public void MiniGameCountsHitsInTheBoxAndTheFirstMissPaysRubiesByHits()
    {
        Open("MiniGame");
        Transform target = Find<MiniGameTarget>().transform;
        Do("GameManagerMiniGame.GameStartButton");
        // Waits until the target is within 40 of x = 360, which the test takes as inside the hit
        // box.
        Until(() => System.Math.Abs(target.position.x - 360f) < 40f);
        Do("GameManagerMiniGame.HitTarget");
        Assert.Contains("HitNumText: 1", Screen());
        // The first hit counts 1 and doubles the target's animator speed.
        Assert.Equal(2f, target.GetComponent<Animator>().speed);

        // More than 200 from 360 is outside the box. That first miss ends the game and pays one
        // ruby for one hit, with a cooldown near 300 s in slot 3.
        Until(() => System.Math.Abs(target.position.x - 360f) > 200f);
        Do("GameManagerMiniGame.HitTarget", "wait 0.5");
        Assert.Contains("resultRubyGetText: 1루비 획득", Screen());
        Assert.Equal("1", Saved("Ruby"));
        Assert.True(ManagerSaveLoad.EnterCoolTime[3] > 298f);
        // A later miss pays nothing more, and the rubies stay at 1.
        Until(() => System.Math.Abs(target.position.x - 360f) > 200f);
        Do("GameManagerMiniGame.HitTarget", "wait 0.5");
        Assert.Equal(1f, (float)ManagerSaveLoad.Ruby);
        // GetBouse reads the static HitNumber, and 45 hits give 20.
        GameManagerMiniGame.HitNumber = 45;
        Assert.Equal(20, Find<GameManagerMiniGame>().GetBouse());
    }

    [Fact]
    public void SceneMovesCloseTheDoorLoadTheSceneAndOpenTheDoor()
    {
        Save("BoneNum0", 1);
        EnterLoby();
        // GoStage shows the door at once. The scene is still Loby at 0.4 s and is Battle by 0.6 s,
        // with the door still shown.
        Do("UILoby.OpenBattlePanel", "StageButton.GoStage");
        Assert.Contains("Door: [문]", Screen());
        Do("wait 0.4");
        Assert.Equal("Loby", EngineHost.ActiveScene);

        Do("wait 0.2");
        Assert.Equal("Battle", EngineHost.ActiveScene);
        Assert.Contains("Door: [문]", Screen());
        // After another 0.6 s the door is gone and SC.DoorOpen is false.
        Do("wait 0.6");
        Assert.DoesNotContain("Door", Screen());
        Assert.False(SC.DoorOpen);
    }
}
