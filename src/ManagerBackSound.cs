using UnityEngine;

/// <summary>
/// 배경음 class
/// </summary>
public class ManagerBackSound : Singleton<ManagerBackSound>
{
    [SerializeField] private AudioSource audioSource;
    [SerializeField] private AudioClip BackClip;

    /// <summary>
    /// Restores the saved sound settings, then starts the music if it is on.
    /// </summary>
    void Start()
    {
        Singleton<ManagerSaveLoad>.Instance.SoundLoad();
        if (ManagerSaveLoad.BackSound)
        {
            PlayBackGroundSound();
        }
    }

    /// <summary>
    /// Music that is already playing goes on rather than starting over.
    /// </summary>
    public void PlayBackGroundSound()
    {
        if (audioSource.isPlaying) return;

        audioSource.clip = BackClip;
        audioSource.loop = true;
        audioSource.Play();
    }

    public void BackSoundStop()
    {
        audioSource.Stop();
    }
}
