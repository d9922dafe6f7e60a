/*
 * Asset holding one boss button's data: image, index into BossCanEnter, title and unlock hint
 * text.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BossInfoObj", menuName = "BossInfoObj")]
public class BossInfoObj : ScriptableObject
{
    public Sprite BossImage;

    public int BossNum;

    public string showText;

    public string howToOpen;



}
