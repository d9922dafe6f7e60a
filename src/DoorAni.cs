/*
 * Door animation callbacks: finishing the open hides the animation object, and finishing the close
 * sets SC.DoorOpen before changing the scene.
 */
using UnityEngine;

public class DoorAni : MonoBehaviour {


    public void OpenEnd()
    {
        Singleton<ScenMoveAni>.Instance.SetAniObject(false);
    }
    public void CloseEnd()
    {
        SC.DoorOpen = true;
        Singleton<ScenMoveAni>.Instance.ChangeScen();
    }

}
