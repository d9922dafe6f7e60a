/*
 * Builds the codex list under _content with three tabs: bones, monsters and stories. Each Open
 * method first destroys every existing book button of all three kinds. It then instantiates one
 * prefab per entry from the matching singleton array and configures it through the overloaded
 * MakeButton. OnEnable opens the bone tab each time the panel is shown.
 */
using UnityEngine;

public class BookCreater : MonoBehaviour
{
    public GameObject BoneButton;
    public GameObject MonsterButton;
    public GameObject StoryButton;
    public Transform _content;

    private void OnEnable()
    {
        BookBoneOpen();
         
    }


    /// <summary>
    /// Clears all three button kinds so switching tabs leaves none of the previous tab's entries;
    /// Destroy is deferred to the end of the frame, so old entries still exist while the new ones
    /// are created.
    /// </summary>
    public void DestroyInChilren()
    {
         
        // GetComponentsInChildren is called without includeInactive, so only active buttons are
        // found and removed.
        BookBoneButton[] _boneButtons = _content.GetComponentsInChildren<BookBoneButton>();

        foreach (var _bone in _boneButtons)
        {
            _bone.DesThisObj();
        }




        BookMonsterButton[] _MonsterButtons = _content.GetComponentsInChildren<BookMonsterButton>();

        foreach (var _Monster in _MonsterButtons)
        {
            _Monster.DesThisObj();
        }


        BookStoryButton[] _StoryButtons = _content.GetComponentsInChildren<BookStoryButton>();

        foreach (var _story in _StoryButtons)
        {
            _story.DesThisObj();
        }


    }


    public void BookBoneOpen()
    {

        DestroyInChilren();


        // One button per ListBoneStat element, in array order.
        for (int i = 0; i < Singleton<ListBoneLoby>.Instance.ListBoneStat.Length; i++)
        {
            MakeButton(BoneButton, Singleton<ListBoneLoby>.Instance.ListBoneStat[i]);
        }

        

    }


    public void BookMonsterOpen()
    {

        DestroyInChilren();


        for (int i = 0; i < Singleton<MonsterShow>.Instance.monsters.Length; i++)
        {
            MakeButton(MonsterButton, Singleton<MonsterShow>.Instance.monsters[i]);
        }



    }


    public void BookStoryOpen()
    {

        DestroyInChilren();


        for (int i = 0; i < Singleton<StoryShow>.Instance.storyObjs.Length; i++)
        {
            MakeButton(StoryButton, Singleton<StoryShow>.Instance.storyObjs[i]);
        }

     

    }


    /// <summary>
    /// The prefab must carry the component matching the data type; otherwise GetComponent returns
    /// null and the SetButton call throws.
    /// </summary>
    public void MakeButton(GameObject buttonPrefab, BoneStat _bone)
    {

        GameObject copyButton = Instantiate(buttonPrefab);
        // Reparenting appends the copy as the last child, so call order decides list order.
        copyButton.transform.SetParent(_content);

        copyButton.GetComponent<BookBoneButton>().SetButton(_bone);

    }


    public void MakeButton(GameObject buttonPrefab, MonsterStat _monster)
    {

        GameObject copyButton = Instantiate(buttonPrefab);
        copyButton.transform.SetParent(_content);

        copyButton.GetComponent<BookMonsterButton>().SetButton(_monster);

    }


    public void MakeButton(GameObject buttonPrefab, StoryObj _story)
    {

        GameObject copyButton = Instantiate(buttonPrefab);
        copyButton.transform.SetParent(_content);

        copyButton.GetComponent<BookStoryButton>().SetButton(_story);
        
    }

}
