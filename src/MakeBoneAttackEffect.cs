/*
 * Spawns a bone's attack effect under this object for two seconds, mirroring every second one.
 */
using UnityEngine;

public class MakeBoneAttackEffect : Singleton<MakeBoneAttackEffect>
{
    /// <summary>
    /// Counts effects since the last mirrored one: at 1 the effect keeps its scale, at 2 it is
    /// mirrored on x and the count resets, so effects alternate.
    /// </summary>
    int attackNum = 0;

    Vector3 changeVector = new Vector3(-1f, 1f, 1f);

    public void MakeEffect(int num)
    {
        GameObject attackEffect = Instantiate(Singleton<ListBoneBattle>.Instance.ListBoneEffect[num], transform.position, Quaternion.identity);
        attackNum++;
        if (attackNum == 1)
        {
        }
        else
        {
            attackEffect.transform.localScale = changeVector;
            attackNum = 0;
        }
        attackEffect.transform.SetParent(gameObject.transform);

        Destroy(attackEffect, 2f);
    }


}
