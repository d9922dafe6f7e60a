/*
 * Data asset for one story: its number, a thumbnail and its page images.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "StoryObj", menuName = "StoryObj")]
public class StoryObj : ScriptableObject
{
    public int StoyNum;
    public Sprite thumbnail;
    public Sprite[] Image;
}
