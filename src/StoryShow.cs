/// <summary>
/// 스토리 목록; index n is story n of MsgBox.OpenStory.
/// </summary>
public class StoryShow : Singleton<StoryShow>
{
    public StoryObj[] storyObjs;
}
