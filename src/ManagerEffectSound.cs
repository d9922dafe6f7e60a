/*
 * Plays one-shot sound effects through one shared AudioSource: each public method picks a clip
 * from the inspector fields and hands it to PlayEffect, which reads the saved setting on every
 * call, so switching effects off or on takes hold from the next sound without a restart.
 */
using UnityEngine;

/// <summary>
/// 효과음 class; each sound plays only while ManagerSaveLoad.EffectSound is on.
/// </summary>
public class ManagerEffectSound : Singleton<ManagerEffectSound>
{
    [SerializeField] private AudioSource audioSource;
    [SerializeField] private AudioClip ButtonClip;
    [SerializeField] private AudioClip[] SwingClip;
    [SerializeField] private AudioClip GoodClip;
    [SerializeField] private AudioClip FailClip;
    [SerializeField] private AudioClip MakeBoneClip;
    [SerializeField] private AudioClip[] OpenArtiClip;

    public void PlayButtonSound()
    {
        PlayEffect(ButtonClip);
    }

    public void PlaySwingSound()
    {
        PlayEffect(SwingClip[0]);
    }

    /// <summary>
    /// _num indexes SwingClip directly, so it must lie in 0..Length-1; any other value throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void PlaySwingSound(int _num)
    {
        PlayEffect(SwingClip[_num]);
    }

    public void PlayGoodSound()
    {
        PlayEffect(GoodClip);
    }

    public void PlayFailSound()
    {
        PlayEffect(FailClip);
    }

    public void PlayMakeBoneSound()
    {
        PlayEffect(MakeBoneClip);
    }

    /// <summary>
    /// Same range rule as PlaySwingSound(int): _num must be a valid index into OpenArtiClip.
    /// </summary>
    public void PlayOpenArti(int _num)
    {
        PlayEffect(OpenArtiClip[_num]);
    }

    private void PlayEffect(AudioClip _clip)
    {
        if (ManagerSaveLoad.EffectSound)
        {
            // PlayOneShot layers clips, so a sound started while another plays overlaps it rather
            // than cutting it off.
            audioSource.PlayOneShot(_clip);
        }
    }
}
