/*
 * Tests which of three nested boxes centered on this object overlaps a collider tagged Mon or
 * Mini, and turns the result into an accuracy multiplier or grade. Each size is multiplied by 100
 * before the box query, so Vector2(1, 6) covers 100 by 600 units with no rotation. The boxes share
 * their height and grow only in width, so a hit in a smaller box is also a hit in every larger
 * one.
 */
using UnityEngine;

/// <summary>
/// 몬스터 체크하여 뼈 스크립트로 정보 보내는 클래스
/// </summary>
public class CheckMonster : Singleton<CheckMonster>
{
    //공격 판단범위
    public Vector2 SmallSize = new Vector2(1, 6);
    public Vector2 NormalSize = new Vector2(4.5f, 6);
    public Vector2 LargeSize = new Vector2(7, 6);

    private void Awake()
    {

    }

    public bool CheckMon(Vector2 Size)
    {
        Collider2D[] collider2D;
        collider2D = Physics2D.OverlapBoxAll(this.transform.position, Size * 100, 0);

        foreach (Collider2D c2 in collider2D)
        {
            if (c2.gameObject.tag == "Mon")
            {
                return true;
            }

        }
        return false;
    }

    public bool CheckMini(Vector2 Size)
    {
        Collider2D[] collider2D;
        collider2D = Physics2D.OverlapBoxAll(this.transform.position, Size * 100, 0);

        foreach (Collider2D c2 in collider2D)
        {
            if (c2.gameObject.tag == "Mini")
            {
                return true;
            }

        }
        return false;
    }

    public bool MiniGameHit()
    {
        if(CheckMini(SmallSize))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 몬스터 타이밍 공격 체크 함수
    /// </summary>
    /// <returns></returns>
    public float AttackAccuracy()
    {
        // Checking from the smallest box first lets the best tier win: a collider reaching 200
        // units right of center misses the small box (half width 50) but hits the normal one (half
        // width 225), giving 1f.
        if (CheckMon(SmallSize))
        {
            Debug.Log("잘침");
            return 1.5f;
        }
        else if (CheckMon(NormalSize))
        {
            Debug.Log("중간");

            return 1f;
        }
        else if (CheckMon(LargeSize))
        {
            Debug.Log("못침");

            return 0.7f;
        }
        return 0;
    }

    public Accurancy AttackAccuracyType()
    {
        if (CheckMon(SmallSize))
        {
            return Accurancy.Good;
        }
        else if (CheckMon(NormalSize))
        {
            return Accurancy.Normal;
        }
        else if (CheckMon(LargeSize))
        {
            return Accurancy.Bad;
        }
        return Accurancy.Miss;
    }

    /// <summary>
    /// 몬스터 범위 체크 Test 용 함수
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        // Larger boxes are drawn first so that the smaller ones show on top.
        Gizmos.DrawCube(this.transform.position, LargeSize * 100);
        Gizmos.color = Color.green;
        Gizmos.DrawCube(this.transform.position, NormalSize * 100);
        Gizmos.color = Color.red;
        Gizmos.DrawCube(this.transform.position, SmallSize * 100);
    }
}
