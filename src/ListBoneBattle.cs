/*
 * Scene-set store of bone stats and of the attack, hit, summon and death effect prefabs spawned
 * elsewhere.
 */
using UnityEngine;

public class ListBoneBattle : Singleton<ListBoneBattle>
{
    public GameObject BonePrefab;
    public GameObject[] ListBoneEffect;
    public BoneStat[] ListBoneStat;
    public GameObject[] DamagedEffect;
    public GameObject[] DamagedCrieEffect;
    public GameObject SummonEffect;
    public GameObject DieEffect;
}
