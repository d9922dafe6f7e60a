/*
 * Settings panel. Init shows the app version and the Google login state. It sets the music and
 * effect icons from ManagerSaveLoad.BackSound and EffectSound and starts or stops background music
 * to match the music flag. Each toggle flips one flag, persists it with SoundSave, then calls Init
 * to redraw and apply it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Config : MonoBehaviour
{
    [SerializeField] Image BackSoundImage;
    [SerializeField] Image ButtonSoundImage;

    /// <summary>
    /// Index 0 is the on icon and index 1 the off icon, matching the flag checks in Init.
    /// </summary>
    [SerializeField] Sprite[] backSoundSprite;

    [SerializeField] Sprite[] buttonSoundSprite;

    [SerializeField] Text googleCheckText;
    [SerializeField] Text VersionText;


 
    private void OnEnable()
    {
        Init();
    }


    public void Init()
    {
        VersionText.text = "버전 : " + Application.version + string.Empty;


        if (Singleton<EasyMobile.ManagerGoogle>.Instance.GetLoginType() == LoginType.Google)
        {
            googleCheckText.text = "구글 로그인 완료";
        }
        else
        {

            googleCheckText.text = "구글 '미'로그인중";


        }


        if (ManagerSaveLoad.BackSound)
        {
            BackSoundImage.sprite = backSoundSprite[0];

   
                // Init runs on every enable and after each toggle, so PlayBackGroundSound is
                // called each time the panel opens while music is on.
                Singleton<ManagerBackSound>.Instance.PlayBackGroundSound();
            

        }
        else
        {
            BackSoundImage.sprite = backSoundSprite[1];

            Singleton<ManagerBackSound>.Instance.BackSoundStop();
        }


        // The effect flag only changes the icon here; no sound call is made.
        if(ManagerSaveLoad.EffectSound)
        {
            ButtonSoundImage.sprite = buttonSoundSprite[0];
  
        }
        else
        {
            ButtonSoundImage.sprite = buttonSoundSprite[1];


        }


    }


    public void ChangeBackSoundOption()
    {
        if (ManagerSaveLoad.BackSound)
        {

            // SoundSave runs before Init, so the stored value already matches what Init then
            // applies.
            ManagerSaveLoad.BackSound = false;
            Singleton<ManagerSaveLoad>.Instance.SoundSave();

            Init();
        }
        else
        {
            ManagerSaveLoad.BackSound = true;
            Singleton<ManagerSaveLoad>.Instance.SoundSave();
            Init();
        }
    }

    public void ChangeEffectSoundOption()
    {


        if (ManagerSaveLoad.EffectSound)
        {

            ManagerSaveLoad.EffectSound = false;
            Singleton<ManagerSaveLoad>.Instance.SoundSave();
            Init();
        }
        else
        {
            ManagerSaveLoad.EffectSound = true;
            Singleton<ManagerSaveLoad>.Instance.SoundSave();

            Init();
        }


    }
}
