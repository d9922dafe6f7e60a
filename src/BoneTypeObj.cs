/*
 * Data asset for one bone training upgrade: name, LevelUpBone target, icon, level cap, currency
 * choice and price factor.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BoneUpgrade", menuName = "BoneType")]
public class BoneTypeObj : ScriptableObject
{
    public string NameOfTraining;
    public LevelUpBone levelUpBone;
    public Sprite upgradeImage;
    public int MaxLevel;
    public bool PayRuby;
    public int priceBouse;
}
