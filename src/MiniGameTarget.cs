/*
 * Target of the mini game: ChangeSpeed sets its Animator playback speed, and the two scale methods
 * face it one way or the other by flipping x.
 */
using UnityEngine;

public class MiniGameTarget : Singleton<MiniGameTarget>
{
    [SerializeField]
    private Animator animator;
    public void ChangeSpeed(float num)
    {
       
        animator.speed = num;
      
    }
    public void SetScalePlus()
    {
        transform.localScale = new Vector3(1, 1, 1);
    }

    public void SetScaleMinus()
    {
        transform.localScale = new Vector3(-1, 1, 1);
    }
}
