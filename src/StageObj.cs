/*
 * Asset holding one stage button's image, stage number and title text.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "StageObj", menuName = "StageObj")]
public class StageObj : ScriptableObject
{
    public Sprite StageImage;
    
    public int stageNum;

    public string showText;

   
    
}
