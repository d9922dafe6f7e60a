/*
 * Scene-set monster prefabs, plus stage monster stats and boss stats indexed by stage group or
 * boss.
 */
using UnityEngine;

public class ListMonsterBattle : Singleton<ListMonsterBattle>
{
    public GameObject MonsterPrefab;
    public MonsterStat[] Monstat;
    public MonsterStat[] BossStat;
    public GameObject[] BossPrefab;
}
