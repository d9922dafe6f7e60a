/*
 * Spawns monsters as children of this object and tracks them in Enemies, which other code reads to
 * find the current target. Spawns come in four forms: with a MonsterStat applied, with an Init
 * message, offset in a row, or moving from a random start point; only the first three add to
 * Enemies. DesAllMonster removes monsters under both monsterDie and this object and empties the
 * list, and GameManagerInBattle calls it before each delayed spawn.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class MakeMonsterBattle : Singleton<MakeMonsterBattle>
{
    // 몬스터가 죽는 시점 이벤트를 실행하는 오브젝트 위치 ( 몬스터는 한 즉시 사라짐 그래서 이펙트와 코인효과에따른 오브젝트가 필요)
    public Transform monsterDie;
    // 몬스터 움직임 결정하기를 하기위해 배열로 여러개 지정해놓음
    public Vector3[] startPos;
    // startpos 에서 출발해서 얻는 위치
    public Vector3 endPos;

    /// <summary>
    /// Appended at each tracked spawn and only cleared as a whole; MakeTakeEffect treats the last
    /// entry as the current target.
    /// </summary>
    public  List<GameObject> Enemies = new List<GameObject>();
    public bool CheckMonster()
    {
        // Counts active MonsterHP components in children; GetComponentsInChildren also checks this
        // object itself and skips inactive objects by default.
        if (GetComponentsInChildren<MonsterHP>().Length > 0)
        {
            return true;
        }
        return false;
    }

    public void DesAllMonster()          //gm
    {
        // Monsters under monsterDie are removed as well as those under this object.
        if (monsterDie.GetComponentsInChildren<MonsterHP>().Length > 0)
        {
            MonsterHP[] monster = monsterDie.GetComponentsInChildren<MonsterHP>();

            for (int i = 0; i < monster.Length; i++)
            {
                monster[i].DesThisObj();
            }
        }

        if (GetComponentsInChildren<MonsterHP>().Length > 0)
        {
            MonsterHP[] monster = GetComponentsInChildren<MonsterHP>();

            for (int i = 0; i < monster.Length; i++)
            {
                monster[i].DesThisObj();
            }
            Debug.Log("Test");
        }

        Singleton<MakeMonsterBattle>.Instance.ClearAllList();
    }
    public void MakeMonster(GameObject monster)
    {
        GameObject enemy = Instantiate(monster, transform.position, Quaternion.identity);
        enemy.transform.SetParent(this.transform);
        GameObject enemyEffect = Instantiate(Singleton<ListBoneBattle>.Instance.SummonEffect, transform.position, Quaternion.identity);
        enemyEffect.transform.SetParent(this.transform);
        Destroy(enemyEffect, 1);

        // SendMessage calls Init on every component of the new object that defines it, and logs an
        // error if none does.
        enemy.SendMessage("Init");

        Enemies.Add(enemy);

    }
    public void MakeMonster(GameObject monster, MonsterStat monStat)
    {
        GameObject enemy = Instantiate(monster, transform.position, Quaternion.identity);

        // The stat is applied before parenting; SetMonsterStat stores it and runs Init.
        enemy.GetComponent<MonsterDisplay>().SetMonsterStat(monStat);
        enemy.transform.SetParent(this.transform);
        GameObject enemyEffect = Instantiate(Singleton<ListBoneBattle>.Instance.SummonEffect, transform.position, Quaternion.identity);
        enemyEffect.transform.SetParent(this.transform);
        Destroy(enemyEffect, 1);

        Enemies.Add(enemy);
    }

    public void MakeMonsterMany(GameObject monster , int num)
    {
        // Each index shifts the spawn 30 units left, so num 2 lands 60 units left; the sibling
        // index num sets the UI draw order.
        GameObject enemy = Instantiate(monster, transform.position  - new Vector3(num * 30 , 0 ,0), Quaternion.identity);
        enemy.transform.SetParent(this.transform);
        Enemies.Add(enemy);
        enemy.GetComponent<RectTransform>().SetSiblingIndex(num);
    }

    public void MakeMonsterMove(GameObject monster)
    {
        // Integer Random.Range excludes its upper bound, so r covers every startPos index;
        // startPos must not be empty.
        int r = Random.Range(0, startPos.Length);

        GameObject enemy = Instantiate(monster, startPos[r], Quaternion.identity);
        enemy.transform.SetParent(this.transform);

        // Tweens the anchored position to endPos over one second; this enemy is not added to
        // Enemies.
        enemy.transform.GetComponent<RectTransform>().DOAnchorPos(endPos, 1);
    }
    public void ClearAllList()
    {
        Enemies.Clear();
    }

}
