/*
 * Calls ManagerSaveLoad's instance methods directly in the MiniGame scene, without pressing
 * buttons. The round-trip test fills one field of each kind and builds the cloud JSON with
 * MakeJsonToSave. It then clears the values with ResetNumData and LoadData and reads them back
 * with MappingCloudSaveToLocal. The other tests pin LoadData's defaults and the thresholds behind
 * FreeBouseTimeToGet and FreeBouseFirstToGet.
 */
using System.Linq;
using LitJson;
using Xunit;

/// <summary>The save's rules: the cloud round trip, LoadData's defaults and the reward thresholds.</summary>
public class SaveRuleTests : GameTest
{
    /// <summary>
    /// xUnit builds a new instance per test, so every test starts from a freshly opened MiniGame
    /// scene.
    /// </summary>
    public SaveRuleTests() => Open("MiniGame");

    private static ManagerSaveLoad Manager => ManagerSaveLoad.Instance;

    [Fact]
    public void CloudJsonReadsBackIntoEverySavedField()
    {
        Manager.LoadData();
        ManagerSaveLoad.Money = 12345.0;
        ManagerSaveLoad.Ruby = 77f;
        ManagerSaveLoad.AutoCombine = true;
        ManagerSaveLoad.BackSound = false;
        ManagerSaveLoad.MaxStage = 42;
        ManagerSaveLoad.BoneNum[34] = 2;
        ManagerSaveLoad.TypeGetBone[39] = true;
        ManagerSaveLoad.NumFreeBouseCheck[11] = 9f;
        ManagerSaveLoad.EnterCoolTime[4] = 120.5f;
        ManagerSaveLoad.ArtifactLevel[14] = 3;
        ManagerSaveLoad.PowerLevelAutoAttackBouse = 4;
        ManagerSaveLoad.rubyYouUse = 200f;
        ManagerSaveLoad.PlayerShowID = "뼈 주인";
        // The JSON is parsed before the reset, so it holds the values set above rather than the
        // defaults.
        JsonData json = JsonMapper.ToObject(Manager.MakeJsonToSave());

        Manager.ResetNumData();
        Manager.LoadData();
        // PlayerShowID is blanked, so the later check proves the name came from the JSON.
        ManagerSaveLoad.PlayerShowID = "";
        Manager.MappingCloudSaveToLocal(json);

        Assert.Equal((12345.0, 77f, 42), ((double)ManagerSaveLoad.Money, (float)ManagerSaveLoad.Ruby, (int)ManagerSaveLoad.MaxStage));
        Assert.True(ManagerSaveLoad.AutoCombine && !ManagerSaveLoad.BackSound && ManagerSaveLoad.TypeGetBone[39]);
        Assert.Equal((2, 3, 4), ((int)ManagerSaveLoad.BoneNum[34], (int)ManagerSaveLoad.ArtifactLevel[14], (int)ManagerSaveLoad.PowerLevelAutoAttackBouse));
        Assert.Equal((9f, 120.5f, 200f), ((float)ManagerSaveLoad.NumFreeBouseCheck[11], (float)ManagerSaveLoad.EnterCoolTime[4], (float)ManagerSaveLoad.rubyYouUse));
        Assert.Equal("뼈 주인", ManagerSaveLoad.PlayerShowID);
        // Mapping also writes to the device save, as the stored MaxStage shows.
        Assert.Equal("42", Saved("MaxStage"));
    }

    [Fact]
    public void AnEmptySaveLoadsTheDefaults()
    {
        // Non-default values are set first, so the checks prove LoadData and SoundLoad replaced
        // them.
        ManagerSaveLoad.AutoAttack = false;
        ManagerSaveLoad.EffectSound = false;
        ManagerSaveLoad.Money = 5.0;
        Manager.LoadData();
        Manager.SoundLoad();

        Assert.True(ManagerSaveLoad.AutoAttack && ManagerSaveLoad.EffectSound && ManagerSaveLoad.BackSound);
        Assert.False(ManagerSaveLoad.AutoBoneGenerator || ManagerSaveLoad.BossCanEnter.Any(b => b) || ManagerSaveLoad.storyOpen.Any(b => b));
        Assert.Equal(0.0, (double)ManagerSaveLoad.Money);
        Assert.Equal("이름없음", ManagerSaveLoad.PlayerShowID);
    }

    [Fact]
    public void CountedRewardFlagRisesAtEachCountersThreshold()
    {
        // Counters 0 to 8 repeat 50/200/800, and counters 9 to 11 use 600/2400/9600.
        int[] thresholds = { 50, 200, 800, 50, 200, 800, 50, 200, 800, 600, 2400, 9600 };
        Manager.LoadData();
        for (int i = 0; i < thresholds.Length; i++)
        {
            // One below the threshold leaves the flag false, and reaching it raises the flag; the
            // counter is then reset to 0 so it cannot raise the flag for the next one.
            ManagerSaveLoad.NumFreeBouseCheck[i] = thresholds[i] - 1;
            Manager.FreeBouseCheck();
            Assert.False(ManagerSaveLoad.FreeBouseTimeToGet);
            ManagerSaveLoad.NumFreeBouseCheck[i] = thresholds[i];
            Manager.FreeBouseCheck();
            Assert.True(ManagerSaveLoad.FreeBouseTimeToGet);
            ManagerSaveLoad.NumFreeBouseCheck[i] = 0f;
        }
        // With every counter at 0, SummonBouse adds 1 to counters 0 to 2 and leaves counter 3 at
        // 0.
        Manager.SummonBouse();
        Assert.Equal(new[] { 1f, 1f, 1f, 0f }, ManagerSaveLoad.NumFreeBouseCheck.Take(4).Select(c => (float)c));
    }

    [Fact]
    public void FirstRewardFlagLooksOnlyAtTheFirstTwelve()
    {
        Manager.LoadData();
        Manager.FreeBouseCheckFirst();
        Assert.True(ManagerSaveLoad.FreeBouseFirstToGet);
        for (int i = 0; i < 12; i++) ManagerSaveLoad.GetFirstBouseRuby[i] = true;
        Manager.FreeBouseCheckFirst();
        Assert.False(ManagerSaveLoad.FreeBouseFirstToGet);
        // Unclaiming index 11 raises the flag again, so the last of the twelve is inside the
        // checked range.
        ManagerSaveLoad.GetFirstBouseRuby[11] = false;
        Manager.FreeBouseCheckFirst();
        Assert.True(ManagerSaveLoad.FreeBouseFirstToGet);
    }
}
