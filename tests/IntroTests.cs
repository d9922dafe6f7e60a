/*
 * Drives Program.Start through the Intro scene. A first start shows story 0's three pages and then
 * opens the Loby scene with the saved money and the not-logged-in name, while a second start skips
 * the story. A device on SaveServer's ban list stays at Intro, and the message asking the player
 * to contact the operator is printed.
 */
using SaveServerStandIn;
using UnityEngine;
using Xunit;

/// <summary>Job 1: the start at Intro, story 0 once, the ban check and the lobby.</summary>
public class IntroTests : GameTest
{
    [Fact]
    public void StartShowsStoryZeroOnceThenTheStartButtonOpensTheLobbyWithTheSave()
    {
        Save("Money", 1234);
        Program.Start();
        Assert.Contains("StoryPageText: 1/3", Screen());
        Do("MsgBox.NextStory", "MsgBox.NextStory", "MsgBox.NextStory", "ManagerSaveLoad.StartLobyButton", "wait 0.1");

        Assert.Equal("Loby", EngineHost.ActiveScene);
        Assert.Contains("MoneyText: 돈 : 1234", Screen());
        Assert.Equal("구글 미로그인", ManagerSaveLoad.PlayerShowID);

        // A second start in the same run must not show the story pages again.
        Program.Start();
        Assert.DoesNotContain("StoryPageText", Screen());
    }

    [Fact]
    public void ABannedDeviceStaysAtTheIntro()
    {
        SaveServer.AddToBanList(SystemInfo.deviceUniqueIdentifier);
        Program.Start();
        Do("ManagerSaveLoad.StartLobyButton", "wait 0.1");

        Assert.Equal("Intro", EngineHost.ActiveScene);
        Assert.Contains("운영자에게 문의해주세요", Printed);
    }
}
