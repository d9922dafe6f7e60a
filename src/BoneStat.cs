/*
 * Data asset for one bone type: a name that hides the inherited Object.name, display texts,
 * number, sprite and an image-rotation flag.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Bone", menuName = "BoneStat")]
public class BoneStat : ScriptableObject
{
    public new string name;
    public string BoneTitle;
    public string BoneDes;
    public int BoneNum;
    public Sprite BoneSprite;
    public bool ImageRotate;
}
