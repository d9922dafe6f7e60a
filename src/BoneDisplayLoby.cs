/*
 * Copies the name, level number and sprite of the assigned BoneStat into private fields on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoneDisplayLoby : MonoBehaviour
{
    public BoneStat bone;
    private string boneName;
    private int boneNum;
    private Sprite boneSprite;

    private void Awake()
    {
        boneName = bone.name;
        boneNum = bone.BoneNum;
        boneSprite = bone.BoneSprite;
    }

    
}
