/*
 * Each test seeds device-saved values, enters the Loby scene and runs a script of button names,
 * waits, key presses and drags. It then checks the screen text, the saved values and
 * ManagerSaveLoad's static fields. Levels and Count turn the scene's bones and screen lines into
 * comparable values. SaveServer.Down, Store.PayNextPurchaseForTest and the CheatMode buttons set
 * up the server-failure, paid-purchase and cheat cases. The last test moves the device save across
 * an EngineHost reset through a temporary file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>The lobby jobs (2 to 10, 13 to 22 and 30), each driven through the player's Loby scene.</summary>
public class LobyTests : GameTest
{
    /// <summary>
    /// The levels are sorted, so assertions don't depend on the order FindAll returns bones; a
    /// level-1 and a level-0 bone give {0, 1}.
    /// </summary>
    private static int[] Levels() => FindAll<BoneLoby>().Select(b => b.GetBoneLevel()).OrderBy(l => l).ToArray();

    /// <summary>
    /// Count matches whole screen lines exactly, so a line that only contains the text is not
    /// counted; the book and battle tests use it to count lock markers.
    /// </summary>
    private static int Count(string line) => Screen().Split('\n').Count(l => l == line);

    [Fact]
    public void LobbyStartPutsSavedBonesInTheirSlotsAndAppliesTheSave()
    {
        Save("BoneNum0", 2);
        Save("BoneNum3", 1);
        Save("AutoBoneGenerator", true);
        Save("Money", 500);
        Save("Ruby", 30);
        EnterLoby();

        BoneLoby[] bones = FindAll<BoneLoby>();
        // Two saved level-0 bones and one level-3 bone fill the first three slots, 40 units apart
        // at y 920, in level order.
        Assert.Equal(new[] { "(160, 920, 0)", "(200, 920, 0)", "(240, 920, 0)" }, bones.Select(b => b.transform.position.ToString()));
        Assert.Equal(new[] { 0, 0, 3 }, bones.Select(b => b.GetBoneLevel()));
        string screen = Screen();
        Assert.Contains("MoneyText: 돈 : 500", screen);
        Assert.Contains("RubyText: 루비 : 30", screen);
        // 3/5 is the two plus one saved bones against five places; a full five is what refuses a
        // summon in the next test.
        Assert.Contains("AllItemNumText: 3/5", screen);
        // The saved AutoBoneGenerator true hides the summon off marker; AutoCombine was never
        // saved, so its off marker shows.
        Assert.DoesNotContain("AutoSummonOff", screen);
        Assert.Contains("AutoCombineOff", screen);
        Assert.Contains("FirstRewardMark", screen);
        Assert.Contains("StoryPageText: 1/3", screen);

        // Story 0 was shown on the first entry, so a second entry must skip it.
        EnterLoby();
        Assert.DoesNotContain("StoryPageText", Screen());
    }

    [Fact]
    public void SummonSpendsAChargeSpawnsACountedBoneAndSaves()
    {
        EnterLoby();
        Do("SummonButtonLoby.SummonLoby", "wait 1.1");

        Assert.Equal(new[] { 0 }, Levels());
        // One of the five charges is spent (4/5), the bone counts toward the lobby total (1/5),
        // and both the charge count and BoneNum0 are written to the save.
        Assert.Contains("NumText: 4/5", Screen());
        Assert.Contains("AllItemNumText: 1/5", Screen());
        Assert.Equal("4", Saved("MaxNumToCreate"));
        Assert.Equal("1", Saved("BoneNum0"));
        // A summon also advances counter 0 of NumFreeBouseCheck, the counter behind the counted
        // reward.
        Assert.Equal("1", Saved("NumFreeBouseCheck0"));
    }

    [Fact]
    public void SummonIsRefusedWithoutAChargeOrRoomAndChargesComeBackOverTime()
    {
        Save("MaxNumToCreate", 0);
        EnterLoby();
        Do("SummonButtonLoby.SummonLoby");
        Assert.Contains("MsgText: 뼈 생성 횟수가 부족합니다", Screen());
        Assert.Empty(FindAll<BoneLoby>());

        // With zero charges, 7.5 seconds is long enough for one charge to return.
        Do("wait 7.5");
        Assert.Contains("NumText: 1/5", Screen());

        // Five saved level-0 bones fill every place, so the room message shows and the bone count
        // stays 5.
        Save("BoneNum0", 5);
        EnterLoby();
        Do("SummonButtonLoby.SummonLoby");
        Assert.Contains("MsgText: 로비에 뼈가 가득 찼습니다", Screen());
        Assert.Equal(5, FindAll<BoneLoby>().Length);
    }

    [Fact]
    public void DraggingABoneOntoOneOfItsLevelMergesThemAndTheTrashDeletesOne()
    {
        Save("BoneNum0", 3);
        EnterLoby();
        // (200, 920) is the second slot position seen in the lobby-start test, so the dropped
        // level-0 bone lands on another level-0 bone: three 0s become {0, 1}.
        Drag(1, 200f, 920f);
        Do("wait 1.1");

        Assert.Equal(new[] { 0, 1 }, Levels());
        Assert.Contains("NewBoneText: 새 뼈를 획득하셨습니다", Screen());
        // The merge reaches a new highest level, so BoneMaxLevel and BoneNum1 are saved, the
        // new-bone message shows, and counter 3 of NumFreeBouseCheck advances.
        Assert.Equal("1", Saved("BoneMaxLevel"));
        Assert.Equal("1", Saved("BoneNum1"));
        Assert.Equal("1", Saved("NumFreeBouseCheck3"));

        // Dropping at (SC.maxX, SC.minY) deletes the remaining level-0 bone, leaving {1}, a 1/5
        // total and BoneNum0 saved as 0.
        Drag(1, SC.maxX, SC.minY);
        Do("wait 1.2");
        Assert.Equal(new[] { 1 }, Levels());
        Assert.Contains("AllItemNumText: 1/5", Screen());
        Assert.Equal("0", Saved("BoneNum0"));
    }

    [Fact]
    public void AutoSummonActsEachPeriodWhileOnStopsWhenOffAndTheChoiceSurvivesARestart()
    {
        EnterLoby();
        // With auto summon on for 37 seconds exactly one bone appears; toggled off, 40 more
        // seconds add none and the off state is saved as False.
        Do("AutoGeneratorButton.ButtonAuto", "wait 37");
        Assert.Single(FindAll<BoneLoby>());

        Do("AutoGeneratorButton.ButtonAuto", "wait 40");
        Assert.Single(FindAll<BoneLoby>());
        Assert.Equal("False", Saved("AutoBoneGenerator"));

        // Turning it on again and re-entering shows no off marker, so the choice is read back from
        // the save.
        Do("AutoGeneratorButton.ButtonAuto");
        EnterLoby();
        Assert.DoesNotContain("AutoSummonOff", Screen());
    }

    [Fact]
    public void AutoMergeJoinsTwoBonesBelowTheHighestLevelWhileOn()
    {
        Save("BoneNum0", 4);
        Save("BoneMaxLevel", 1);
        EnterLoby();
        // Four level-0 bones under BoneMaxLevel 1: within 35 seconds one pair joins, {0,0,0,0} →
        // {0,0,1}; with the toggle off, 40 more seconds leave that unchanged.
        Do("AutuCombineButton.ButtonAutoCombine", "wait 35");
        Assert.Equal(new[] { 0, 0, 1 }, Levels());

        Do("AutuCombineButton.ButtonAutoCombine", "wait 40");
        Assert.Equal(new[] { 0, 0, 1 }, Levels());
        Assert.Equal("False", Saved("AutoCombine"));
    }

    [Fact]
    public void BoneTypeUpgradePaysGoldForALevelAndIsRefusedWithoutIt()
    {
        Save("TypeGetBone0", true);
        Save("Money", 3);
        EnterLoby();
        // Bone type 0 is owned and 3 gold is saved; one upgrade leaves 1 gold (a cost of 2),
        // raises TypeLevelBone[0] to 1 and shows "+2".
        Do("UILoby.OpenBoneTypePanel", "BoneTypeUpgradeButton.ButtonUpgradeTypeLevel");
        Assert.Equal(1, (int)ManagerSaveLoad.TypeLevelBone[0]);
        Assert.Equal(1.0, (double)ManagerSaveLoad.Money);
        Assert.Contains("BoneLevelText: +2", Screen());

        // With 1 gold left the same upgrade is refused and the level stays 1.
        Do("BoneTypeUpgradeButton.ButtonUpgradeTypeLevel");
        Assert.Contains("MsgText: 재화가 부족합니다", Screen());
        Assert.Equal(1, (int)ManagerSaveLoad.TypeLevelBone[0]);
    }

    [Fact]
    public void PowerRowsBuyWithGoldOrRubiesAndAreRefusedAtTheCapOrShortOfMoney()
    {
        Save("Money", 60);
        Save("Ruby", 15);
        Save("PowerLevelCriPersentRuby", 50);
        EnterLoby();
        // Row #1 costs gold and row #2 rubies: 60 → 10 gold and 15 → 5 rubies, each raising its
        // damage level to 1; only the ruby level's save is checked here.
        Do("UILoby.OpenBonePowerPanel", "LevelUpBoneUpgrade#1.ButtonUpgradeLevelBone", "LevelUpBoneUpgrade#2.ButtonUpgradeLevelBone");
        Assert.Equal((1, 1), ((int)ManagerSaveLoad.PowerLevelDamage, (int)ManagerSaveLoad.PowerLevelDamageRuby));
        Assert.Equal((10.0, 5f), ((double)ManagerSaveLoad.Money, (float)ManagerSaveLoad.Ruby));
        Assert.Equal("1", Saved("PowerLevelDamageRuby"));

        // Row #4 answers with the top-level message given the saved PowerLevelCriPersentRuby of
        // 50; row #3 is refused for money with 10 gold, and the crit level stays 0.
        Do("LevelUpBoneUpgrade#4.ButtonUpgradeLevelBone");
        Assert.Contains("MsgText: 최고 레벨입니다", Screen());
        Do("LevelUpBoneUpgrade#3.ButtonUpgradeLevelBone");
        Assert.Contains("MsgText: 재화가 부족합니다", Screen());
        Assert.Equal(0, (int)ManagerSaveLoad.PowerLevelCriPersent);

        // After CheatMode.GetMoney, the two dedicated damage buttons each add one more level,
        // giving (2, 2).
        Do("CheatMode.GetMoney", "LevelUpBoneDamage.ButtonUpgradeLevelBoneDamgae", "LevelUpBoneDamageRuby.ButtonUpgradeLevelBoneDamgaeRuby");
        Assert.Equal((2, 2), ((int)ManagerSaveLoad.PowerLevelDamage, (int)ManagerSaveLoad.PowerLevelDamageRuby));
    }

    [Fact]
    public void ProductionUpgradeBuysALevelAndHigherRowsAppearWithTheHighestBone()
    {
        Save("Money", 50);
        Save("BoneMaxLevel", 4);
        EnterLoby();
        Do("UILoby.OpenBoneCreatePanel");
        // At BoneMaxLevel 4 the production panel lists 6 rows.
        Assert.Equal(6, FindAll<BoneCreateUpgradeButton>().Length);

        // The first row's level costs all 50 gold, and the lobby total reads 0/6 instead of out of
        // 5.
        Do("BoneCreateUpgradeButton.Buy");
        Assert.Equal(1, (int)ManagerSaveLoad.PowerLevelCreateBone[0]);
        Assert.Equal(0.0, (double)ManagerSaveLoad.Money);
        Assert.Contains("AllItemNumText: 0/6", Screen());

        // Each step of five in the highest bone level adds one row: 5 → 7, 10 → 8, 15 → 9, 20 →
        // 10; the panel is closed and reopened so the rows are rebuilt.
        foreach ((int level, int rows) in new[] { (5, 7), (10, 8), (15, 9), (20, 10) })
        {
            ManagerSaveLoad.BoneMaxLevel = level;
            Do("UILoby.CloseUpgradePanel", "UILoby.OpenBoneCreatePanel");
            Assert.Equal(rows, FindAll<BoneCreateUpgradeButton>().Length);
        }
    }

    [Fact]
    public void ArtifactGachaSpends200RubiesRaisesAnArtifactAndPlaysItsSounds()
    {
        Save("Ruby", 250);
        EnterLoby();
        // One draw takes 250 → 50 rubies and adds exactly one level across artifacts 1 to 10, and
        // the start and open sounds are printed.
        Do("UILoby.OpenArtfactPanel", "ArtifactCreater.BuyArtifact", "wait 2");

        Assert.Equal(50f, (float)ManagerSaveLoad.Ruby);
        Assert.Equal(1, Enumerable.Range(1, 10).Sum(i => (int)ManagerSaveLoad.ArtifactLevel[i]));
        Assert.Equal(2, FindAll<ArtifactButton>().Length);
        Assert.Contains("GachaText: 아티팩트 획득!", Screen());
        Assert.Contains("♪ gacha_start", Printed);
        Assert.Contains("♪ gacha_open", Printed);

        // With 50 rubies left the second draw is refused with the jewel-shortage message.
        Do("ArtifactCreater.BuyArtifact");
        Assert.Contains("MsgText: 보석이 부족합니다", Screen());
    }

    [Fact]
    public void FirstTimeRewardPaysOnceIsMarkedAndTheMarkerGoesWhenAllAreClaimed()
    {
        EnterLoby();
        // The first reward pays 10 rubies and saves GetFirstBouseRuby0 as True; pressing it again
        // gives the already-received message.
        Do("UILoby.OpenBousePanel", "BouseButton.GetRuby", "BouseButton.GetRuby");
        Assert.Equal(10f, (float)ManagerSaveLoad.Ruby);
        Assert.Equal("True", Saved("GetFirstBouseRuby0"));
        Assert.Contains("MsgText: 이미 받았습니다", Screen());

        // Claiming rewards 2 to 12 as well removes the marker; these are the twelve flags
        // FreeBouseCheckFirst checks in SaveRuleTests.
        for (int i = 2; i <= 12; i++) Do("BouseButton#" + i + ".GetRuby");
        Assert.DoesNotContain("FirstRewardMark", Screen());
    }

    [Fact]
    public void CountedRewardPaysWhenReachedKeepsTheRestAndTheCountersAdvance()
    {
        // Counter 0 at 53 passes its threshold of 50 (see SaveRuleTests), so the marker shows
        // after a second.
        Save("NumFreeBouseCheck0", 53);
        EnterLoby();
        Do("wait 1");
        Assert.Contains("CountRewardMark", Screen());
        // Claiming pays 5 rubies and keeps the excess: 53 − 50 leaves 3/50.
        Do("UILoby.OpenBouseCountPanel", "BouseCountButton.GetRuby");
        Assert.Equal(5f, (float)ManagerSaveLoad.Ruby);
        Assert.Contains("countText: 3/50", Screen());

        Do("BouseCountButton#2.GetRuby");
        Assert.Contains("MsgText: 조건을 달성하지 못했습니다", Screen());

        // Counter 9 is read as seconds and must gain at least one over the 2-second wait, while
        // the summon moves counter 0 from 3 to 4, below every threshold, so the marker goes.
        float seconds = ManagerSaveLoad.NumFreeBouseCheck[9];
        Do("SummonButtonLoby.SummonLoby", "wait 2");
        Assert.Equal(4f, (float)ManagerSaveLoad.NumFreeBouseCheck[0]);
        Assert.True(ManagerSaveLoad.NumFreeBouseCheck[9] >= seconds + 1);
        Assert.DoesNotContain("CountRewardMark", Screen());
    }

    [Fact]
    public void ShopPurchaseIsAnsweredUnpaidWhileAPaidOneAddsTheOffersRubies()
    {
        EnterLoby();
        // Without a paid result the purchase adds no rubies and shows the payment-not-completed
        // message; the panel holds six offers and four ForDestory objects.
        Do("UILoby.OpenInAppPanel", "InAppButton.GetRuby");
        Assert.Equal(0f, (float)ManagerSaveLoad.Ruby);
        Assert.Contains("MsgText: 결제가 완료되지 않았습니다", Screen());
        Assert.Equal(6, FindAll<InAppButton>().Length);
        Assert.Equal(4, FindAll<ForDestory>().Length);

        // Only the next purchase is paid: offer #2 adds 300 rubies to both Ruby and rubyYoubuy and
        // saves Ruby as 300.
        Store.PayNextPurchaseForTest();
        Do("InAppButton#2.GetRuby");
        Assert.Equal((300f, 300f), ((float)ManagerSaveLoad.Ruby, (float)ManagerSaveLoad.rubyYoubuy));
        Assert.Equal("300", Saved("Ruby"));
    }

    [Fact]
    public void BookTabsShowTheirLocksAndEntriesOpenInfoOrStoryPages()
    {
        Save("BoneMaxLevel", 2);
        Save("MaxStage", 10);
        EnterLoby();
        // The three story steps first page past story 0, which opens on a first entry.
        Do("MsgBox.NextStory", "MsgBox.NextStory", "MsgBox.NextStory", "UILoby.OpenBookPanel");
        // With BoneMaxLevel 2, 3 of the 35 bone entries are unlocked (levels 0 to 2), so 32 lock
        // lines show.
        Assert.Equal(35, FindAll<BookBoneButton>().Length);
        Assert.Equal(32, Count("LockButton: 잠김"));
        Do("BookBoneButton#2.OpenInfo");
        Assert.Contains("BookInfoNameText: 2단계 뼈", Screen());

        Do("BookCreater.BookMonsterOpen");
        // The monster tab replaces the bone entries: 41 entries with 39 lock lines.
        Assert.Equal(41, FindAll<BookMonsterButton>().Length);
        Assert.Equal(39, Count("LockButton: 잠김"));

        Do("BookCreater.BookStoryOpen");
        Assert.Equal(7, Count("LockButton: 잠김"));
        // Story entry #2 opens its pages, and one step moves to page 2 of 3.
        Do("BookStoryButton#2.OpenInfo", "MsgBox.NextStory");
        Assert.Contains("StoryPageText: 2/3", Screen());
    }

    [Fact]
    public void SettingsShowVersionAndGuestAndTheSoundChoicesAreSavedAndRestored()
    {
        EnterLoby();
        Do("UILoby.SetConfig true");
        Assert.Contains("googleCheckText: 구글 '미'로그인중", Screen());
        Assert.Contains("VersionText: 버전 : " + Application.version, Screen());

        // Turning background sound off stops the lobby music at once, and closing the panel adds
        // nothing more to the printed log.
        Do("Config.ChangeBackSoundOption", "Config.ChangeEffectSoundOption");
        Assert.Contains("♪ bgm_loby stopped", Printed);
        int before = EngineHost.Printed.Count;
        Do("UILoby.SetConfig false");
        Assert.Equal(before, EngineHost.Printed.Count);

        // On a new entry both choices come back from the save: the music source isn't playing and
        // EffectSound is false.
        EnterLoby();
        Assert.False(Find<ManagerBackSound>().GetComponent<AudioSource>().isPlaying);
        Assert.False((bool)ManagerSaveLoad.EffectSound);
    }

    [Fact]
    public void CloudSaveShowsNoSaveFirstThenUploadsAndShowsTheLastSaveTime()
    {
        EnterLoby();
        Do("UILoby.OpenCloudSave");
        Assert.Contains("SaveTimeText: 마지막 저장 : 저장된 데이터가 없습니다", Screen());

        Do("ManagerSaveLoad.SaveButton");
        Assert.Contains("MessageText: 저장이 완료되었습니다", Screen());
        Do("UILoby.OpenCloudSave");
        // After an upload the time line shows a d/m-style date with a four-digit year in place of
        // the no-save message.
        Assert.Matches(@"SaveTimeText: 마지막 저장 : \d+/\d+/\d{4}", Screen());

        // The timeout message is absent after 4 seconds and present after 5.1, so the limit falls
        // between them.
        Do("ManagerSaveLoad.CheckTimeOut", "wait 4");
        Assert.DoesNotContain("시간이 초과", Screen());
        Do("wait 1.1");
        Assert.Contains("MessageText: 시간이 초과 되었습니다", Screen());

        // With the server down, a save shows the server-problem message.
        SaveServerStandIn.SaveServer.Down = true;
        Do("UILoby.OpenCloudSave", "ManagerSaveLoad.SaveButton");
        Assert.Contains("MessageText: 제작자의 서버가 문제가 있는듯합니다", Screen());
    }

    [Fact]
    public void CloudLoadBringsBackTheSavedValuesAndReloadsTheLobby()
    {
        Save("Money", 100);
        Save("BoneNum2", 1);
        Save("PlayTime", 50);
        Save("EnterCoolTime4", 100);
        EnterLoby();
        Do("UILoby.OpenCloudLoad", "ManagerSaveLoad.LoadButton");
        // No cloud save exists yet, so loading gives the server-problem message.
        Assert.Contains("MessageText: 제작자의 서버가 문제가 있는듯합니다", Screen());

        // Saving with 100 gold, raising money by cheat, then loading must restore 100; the
        // 0.6-second wait lets the lobby reload.
        Do("UILoby.OpenCloudSave", "ManagerSaveLoad.SaveButton", "wait 5", "CheatMode.GetMoney", "UILoby.OpenCloudLoad", "ManagerSaveLoad.LoadButton");
        Do("wait 0.6");

        // The cloud copy restores the timers, money, the money shown and saved, and the level-2
        // bone from BoneNum2.
        Assert.Equal((50f, 100f), ((float)ManagerSaveLoad.PlayTime, (float)ManagerSaveLoad.EnterCoolTime[4]));
        Assert.Equal(100.0, (double)ManagerSaveLoad.Money);
        Assert.Equal("100", Saved("Money"));
        Assert.Contains("MoneyText: 돈 : 100", Screen());
        Assert.Equal(new[] { 2 }, Levels());
    }

    [Fact]
    public void RankingListsTheSavedPlayersAndThisPlayersRank()
    {
        Save("BoneNum3", 1);
        EnterLoby();
        Do("UILoby.OpenCloudSave", "ManagerSaveLoad.SaveButton", "UILoby.SetRank true", "ManagerSaveLoad.CheckMyrank");

        // After one save the only ranked player is this guest, at rank 1.
        Assert.Contains("RankListText: 1. 구글 미로그인 : 8", Screen());
        Assert.Contains("MyRankText: 내 순위 : 1", Screen());

        SaveServerStandIn.SaveServer.Down = true;
        Do("UILoby.SetRank true");
        // With the server down, the rank request shows the server-problem message and removes the
        // wait text.
        Assert.Contains("MessageText: 제작자의 서버가 문제가 있는듯합니다", Screen());
        Assert.DoesNotContain("WaitText", Screen());
    }

    [Fact]
    public void OnePanelOfAGroupShowsAtATimeEscapeClosesAllThenAsksToQuit()
    {
        EnterLoby();
        Do("UILoby.OpenBoneTypePanel", "UILoby.OpenBonePowerPanel", "UILoby.OpenBousePanel");
        string screen = Screen();
        // Power and type panels share a group, so opening power closed type, while the
        // first-reward panel stays open beside it.
        Assert.Contains("MainNameText: 공격력 강화", screen);
        Assert.Contains("titleText: 첫 선물 1", screen);
        Assert.False(FindAll<BoneTypeCreater>().Any());

        // The first Escape closes every panel without asking; only the second shows the quit
        // question.
        Do("key Escape");
        Assert.DoesNotContain("MainNameText", Screen());
        Assert.DoesNotContain("GameCloseText", Screen());
        Do("key Escape");
        Assert.Contains("GameCloseText: 게임을 종료하시겠습니까?", Screen());
        Do("UILoby.CloseGame");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void CheatToolsAddMoneyAndSetTheMaxStageAndResetDeletesTheSave()
    {
        Save("BoneNum0", 2);
        EnterLoby();
        Do("CheatMode.GetMoney", "CheatMode.MaxStageChange", "UILoby.OpenBattlePanel");
        // GetMoney saves 9999999999, and MaxStageChange sets MaxStage to 300.
        Assert.Equal("9999999999", Saved("Money"));
        Assert.Equal(300, (int)ManagerSaveLoad.MaxStage);
        Assert.Equal(9 + 10, Count("LockObj: 잠김"));

        // ResetAllDada clears money and every lobby bone within a second.
        Do("CheatMode.ResetAllDada", "wait 1");
        Assert.Equal(0.0, (double)ManagerSaveLoad.Money);
        Assert.Empty(FindAll<BoneLoby>());

        // ResetSave's button clears the cheat money again, and the lobby shows 0 gold.
        Do("CheatMode.GetMoney", "ResetSave.ButtonResetAllSave", "wait 0.1");
        Assert.Contains("MoneyText: 돈 : 0", Screen());
    }

    [Fact]
    public void TheSaveOnThisDeviceResumesAfterQuittingAndCountersTickEachSecond()
    {
        // The starting money is above int.MaxValue (2147483647); the 2732943214 after the restart
        // is that minus the 50 paid for one damage level, as in the power-row test.
        Save("Money", 2732943264);
        EnterLoby();
        Do("SummonButtonLoby.SummonLoby", "UILoby.OpenBonePowerPanel", "LevelUpBoneUpgrade.ButtonUpgradeLevelBone", "wait 3");
        // The device save is written to a temp file, cleared and reloaded after EngineHost.Reset,
        // so only what was saved can survive.
        string file = Path.GetTempFileName();
        PlayerPrefs.SaveFile(file);
        PlayerPrefs.DeleteAll();
        EngineHost.Reset();
        PlayerPrefs.LoadFile(file);

        EnterLoby();
        Assert.Equal(2732943214.0, (double)ManagerSaveLoad.Money);
        Assert.Single(FindAll<BoneLoby>());
        Assert.Equal(1, (int)ManagerSaveLoad.PowerLevelDamage);
        float played = ManagerSaveLoad.PlayTime;
        Assert.True(played >= 3);
        // Two seconds later PlayTime has grown by at least one, and the saved value matches the
        // field.
        Do("wait 2");
        Assert.True(ManagerSaveLoad.PlayTime >= played + 1);
        Assert.Equal(ManagerSaveLoad.PlayTime.ToString(), Saved("PlayTime"));
    }
}
