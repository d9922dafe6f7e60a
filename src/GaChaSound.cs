/*
 * Handles animation events for a gacha sequence: it shows the bone objects when enabled, plays
 * open clips 0 and 1, and hides the bones before firing the "Pass" trigger.
 */
using UnityEngine;

public class GaChaSound : MonoBehaviour
{
    public Animator animator;
    [SerializeField] GameObject[] BoneObjForAni;

    private void OnEnable()
    {
        for (int i = 0; i < BoneObjForAni.Length; i++)
        {
            BoneObjForAni[i].SetActive(true);
        }
    }
    public void StartSound()
    {
        Singleton<ManagerEffectSound>.Instance.PlayOpenArti(0);
    }
    public void OpenSound()
    {
        Singleton<ManagerEffectSound>.Instance.PlayOpenArti(1);
    }

    public void AniChange()
    {
        for (int i = 0; i < BoneObjForAni.Length; i++)
        {
            BoneObjForAni[i].SetActive(false);
        }
        animator.SetTrigger("Pass");
    }

}
