/*
 * Data asset for one bone-creation upgrade: its slot number, level cap, icon, texts, whether it is
 * paid in rubies, and a factor passed to the ruby price formula.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BoneCreateUpgrade", menuName = "BoneCreateUpgrade")]
public class BoneCreateUpgrade : ScriptableObject
{
    public int upgradeNum;
    public int maxLevel;
    public Sprite upgradeImage;
    public string title;
    public string des;
    public bool PayRuby;
    public int PriceBouse;
}
