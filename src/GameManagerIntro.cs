/*
 * Sets up the intro scene: Awake fixes a 720x1280 fullscreen resolution, and Start marks the
 * current place as Intro, loads save data and opens story 0.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class GameManagerIntro : MonoBehaviour
{
    private void Awake()
    {
        Screen.SetResolution(720, 1280, true);
    }
    void Start()
    {

        ManagerSaveLoad.nowPlace = NowPlace.Intro;
        
        IntroStart();
        Singleton<MsgBox>.Instance.OpenStory(0);
    }
    public void IntroStart()
    {
        Singleton<ManagerSaveLoad>.Instance.LoadData();
    }
}
