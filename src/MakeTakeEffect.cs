/*
 * Spawns hit, death and summon effects as children of this object for two seconds each. TakeEffect
 * places a hit effect at the newest entry in MakeMonsterBattle's Enemies, offset by its
 * BoxCollider2D offset, and picks the prefab from the critical flag and accuracy and the scale
 * from accuracy. DieEffect and SummonEffect instead use the first MonsterHP among this object's
 * children.
 */
using UnityEngine;

public class MakeTakeEffect : Singleton<MakeTakeEffect>
{
    public void TakeEffect(float _sizeNum)
    {
    }
    public void TakeEffect(Accurancy _accurancy, bool _cri)
    {
        // With no tracked enemy there is no position to use, so it logs and returns.
        if (Singleton<MakeMonsterBattle>.Instance.Enemies.Count < 1)
        {
            Debug.Log(" 미친 이런 상황 ");
            return;
        }
        float sizeNum;
        // The last Enemies entry is the target; its collider offset, a Vector2 widened to Vector3,
        // is added to its position unscaled.
        Vector3 enemyPos = Singleton<MakeMonsterBattle>.Instance.Enemies[Singleton<MakeMonsterBattle>.Instance.Enemies.Count - 1].GetComponent<MonsterHP>().transform.position;
        Vector3 enemyColPos = Singleton<MakeMonsterBattle>.Instance.Enemies[Singleton<MakeMonsterBattle>.Instance.Enemies.Count - 1].GetComponent<BoxCollider2D>().offset;
        // sizeNum is 2 for Good, 1.5 for Normal, 1 for Bad and 0 otherwise, and only the
        // non-critical, non-Good branch applies it: a normal Normal hit is drawn at scale 1.5.
        if (_accurancy == Accurancy.Good)
        {
            sizeNum = 2;
        }
        else if (_accurancy == Accurancy.Normal)
        {
            sizeNum = 1.5f;
        }
        else if (_accurancy == Accurancy.Bad)
        {
            sizeNum = 1f;
        }
        else
        {
            sizeNum = 0;
        }
        // Critical hits use DamagedCrieEffect, index 1 for Good and 0 otherwise, always at scale
        // 1.
        if (_cri)
        {
            if (_accurancy == Accurancy.Good)
            {
                GameObject effect = Instantiate(Singleton<ListBoneBattle>.Instance.DamagedCrieEffect[1], enemyPos + enemyColPos, Quaternion.identity);
                effect.transform.SetParent(this.gameObject.transform);
                effect.transform.localScale = new Vector3(1f, 1f, 1f);
                Destroy(effect, 2f);
            }
            else
            {
                GameObject effect = Instantiate(Singleton<ListBoneBattle>.Instance.DamagedCrieEffect[0], enemyPos + enemyColPos, Quaternion.identity);
                effect.transform.SetParent(this.gameObject.transform);
                effect.transform.localScale = new Vector3(1f, 1f, 1f);
                Destroy(effect, 2f);
            }
        }
        else if (_accurancy == Accurancy.Good)
        {
            // A non-critical Good hit uses DamagedEffect[1] at scale 1 rather than sizeNum.
            GameObject effect = Instantiate(Singleton<ListBoneBattle>.Instance.DamagedEffect[1], enemyPos + enemyColPos, Quaternion.identity);
            effect.transform.SetParent(this.gameObject.transform);
            effect.transform.localScale = new Vector3(1f, 1f, 1f);
            Destroy(effect, 2f);
        }
        else
        {
            // Other non-critical hits use DamagedEffect[0] scaled by sizeNum, so an accuracy
            // outside the three named values gives scale 0.
            GameObject effect = Instantiate(Singleton<ListBoneBattle>.Instance.DamagedEffect[0], enemyPos + enemyColPos, Quaternion.identity);
            effect.transform.SetParent(this.gameObject.transform);
            effect.transform.localScale = new Vector3(sizeNum, sizeNum, sizeNum);
            Destroy(effect, 2f);
        }

    }

    public void DieEffect()
    {
        // Requires a MonsterHP under this object and uses the first one found, not the Enemies
        // list.
        Vector3 enemyPos = transform.GetComponentInChildren<MonsterHP>().transform.position;
        GameObject effect = Instantiate(Singleton<ListBoneBattle>.Instance.DieEffect, enemyPos, Quaternion.identity);
        effect.transform.SetParent(this.gameObject.transform);
        Destroy(effect, 2f);
    }

    public void SummonEffect()
    {
        // Same lookup as DieEffect, spawning the summon prefab instead.
        Vector3 enemyPos = transform.GetComponentInChildren<MonsterHP>().transform.position;
        GameObject effect = Instantiate(Singleton<ListBoneBattle>.Instance.SummonEffect, enemyPos, Quaternion.identity);
        effect.transform.SetParent(this.gameObject.transform);
        Destroy(effect, 2f);
    }
}
