/*
 * Spawns a coin or a ruby at a given transform and uses DOTween to move it in one jump of height
 * curvePow to its counter's target over 1.5 seconds. Each object is destroyed at 1.5 seconds, when
 * the jump ends.
 */
using DG.Tweening;
using UnityEngine;

public class MakeMoneyMove : Singleton<MakeMoneyMove>
{
    [SerializeField]
    GameObject moneyPrefab;
    [SerializeField]
    GameObject rubyPrefab;
    [SerializeField]
    Transform EndTr;
    [SerializeField]
    Transform RubyEndTr;
    [SerializeField]
    float curvePow;

    public void MakeMoney(Transform _tr)
    {
        GameObject go = Instantiate(moneyPrefab, _tr.position, Quaternion.identity);
        go.transform.SetParent(this.transform);
        // One jump lasting 1.5 seconds; false leaves positions unsnapped. The Destroy delay
        // matches the tween length.
        go.transform.DOJump(EndTr.position, curvePow, 1, 1.5f , false );
        Destroy(go,1.5f);

    }

    public void MakeRuby(Transform _tr)
    {
        GameObject go = Instantiate(rubyPrefab, _tr.position, Quaternion.identity);
        go.transform.SetParent(this.transform);
        go.transform.DOJump(RubyEndTr.position, curvePow, 1, 1.5f, false);
        Destroy(go, 1.5f);

    }
}
