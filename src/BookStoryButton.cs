/*
 * Codex entry for one story. It shows the thumbnail, locks it while ManagerSaveLoad.storyOpen is
 * false for its number, and on OpenInfo opens the story panel through MsgBox.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookStoryButton : MonoBehaviour
{
    int storyNum;
    StoryObj story;
    [SerializeField] Image MainImage;
    [SerializeField] GameObject LockButton;

    public void SetButton(StoryObj storyObj)
    {
        story = storyObj;
        MainImage.sprite = storyObj.thumbnail;
        // StoyNum indexes storyOpen directly, so it must lie within that array's bounds.
        storyNum = storyObj.StoyNum;

        if (!ManagerSaveLoad.storyOpen[storyNum])
        {

            LockButton.SetActive(true);

        }
        else
        {

            LockButton.SetActive(false);

        }


    }


    public void OpenInfo()
    {
        Singleton<MsgBox>.Instance.OpenStoryPanel(story);
    }


    public void DesThisObj()
    {
        Destroy(this.gameObject);
    }




}
