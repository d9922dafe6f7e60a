/*
 * Asset holding a boss stage's image, boss index, timer number, title text and its list of
 * BossInfoObj entries.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BossStageObj", menuName = "BossStageObj")]
public class BossStageObj : ScriptableObject
{
    public Sprite StageImage;

    public int BossNum;

    public int BossTimerNum;

    public string showText;

    public BossInfoObj[] bossInfos;



}
