/*
 * Singleton holding shared prefabs, bone stats and the two currency icon sprites.
 */
using UnityEngine;

public class ListBoneLoby : Singleton<ListBoneLoby>
{
    public GameObject BonePrefab;
    public GameObject SummonEffect;
    public BoneStat[] ListBoneStat;
    public Sprite[] MoneyOrRuby;
}
