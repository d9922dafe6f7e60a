/*
 * Data asset for a count-based reward: id, image, texts, rubies granted, target count and an
 * auto-text flag.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "CountBouseNum", menuName = "CountBouseNum")]
public class CountBouseNum : ScriptableObject
{
    public int bouseNum;
    public Sprite bouseImage;
    public string title;
    public string des;
    public int getRuby;
    public int maxCount;
    public bool AutoChangeText;
}
