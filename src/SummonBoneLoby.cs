/*
 * Places and spawns bone objects under this singleton's transform. One method gives a random
 * summon position, another gives a fixed grid slot per index. The Fix overloads spawn an object in
 * place, and the Move overloads spawn it at setPos and tween it to its target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class SummonBoneLoby : Singleton<SummonBoneLoby>
{

    Vector3 PositionStart;

    Vector3 PositionSummon;
    Vector3 setPos = new Vector3(500f, 250, 0);
    float RangeSummon = 300f;

    public Vector3 SetPositionSummon()
    {
        PositionSummon = Vector3.zero;
        
        // RangeSummon is set to 300 and never changed in this class, so this branch always runs.
        if (RangeSummon > 0.001f)
        {
            // The x and y ranges come from SC's bounds, shifted down by 360 and 640; the y range's
            // top is lowered by 150.
            PositionSummon.x = Random.Range(SC.minX, SC.maxX) - 360f;
            PositionSummon.y = Random.Range(SC.minY, SC.maxY - 150f) - 640f;
            PositionSummon.z = 0f;
        }

        return PositionSummon;
    }

    /// <summary>
    /// Grid slot with ten columns 40 apart and rows 65 apart going down. For example, num 23 gives
    /// row 2 and column 3, so x = 160 + 120 = 280 and y = -130 + 920 = 790.
    /// </summary>
    public Vector3 SetFirstPositionSummon(int num)
    {
        int y = num / 10;
        int x = num % 10;
        PositionStart.x = 160 + x * 40;
        PositionStart.y = -65 * y + 300+620;
        PositionStart.z = 0;
        return PositionStart;
    }

    public void SummonFix(GameObject boneObj,Vector3 pos)
    {
        GameObject sword = Instantiate(boneObj, pos, Quaternion.identity);
        sword.transform.SetParent(transform);
    }
    /// <summary>
    /// The stat is applied before parenting, and the fade-in needs a BoneColorChanger somewhere
    /// under the spawned object.
    /// </summary>
    public void SummonFix(GameObject boneObj, Vector3 pos,BoneStat bone)
    {
        GameObject sword = Instantiate(boneObj, pos, Quaternion.identity);
        sword.GetComponent<BoneLoby>().SetBoneStat(bone);
        sword.transform.SetParent(transform);
        sword.transform.GetComponentInChildren<BoneColorChanger>().FadeInBone();
        
        
    }


    /// <summary>
    /// Waits _time seconds, then activates _obj; it must be started as a coroutine to run.
    /// </summary>
    IEnumerator SetActiveObj(GameObject _obj , float _time)
    {
        yield return new WaitForSeconds(_time);
        _obj.SetActive(true);
    }


    public void SummonMove(GameObject swordobj, Vector3 pos)
    {
        GameObject sword = Instantiate(swordobj, setPos, Quaternion.identity);
        sword.transform.SetParent(transform);
        // DOTween moves the anchored position to pos over one second; pos's z is dropped when it
        // becomes a Vector2.
        sword.transform.GetComponent<RectTransform>().DOAnchorPos(pos, 1f);
    }
    public void SummonMove(GameObject swordobj, Vector3 pos, BoneStat bone)
    {
        GameObject sword = Instantiate(swordobj, setPos, Quaternion.identity);
        sword.GetComponent<BoneLoby>().SetBoneStat(bone);
        sword.transform.SetParent(transform);
        sword.transform.GetComponent<RectTransform>().DOAnchorPos(pos, 1f);
    }
}
