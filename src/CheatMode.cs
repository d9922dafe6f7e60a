/*
 * Adds large amounts of money and ruby and refreshes all UI, sets MaxStage to 300, or deletes all
 * PlayerPrefs and reloads the Loby scene.
 */
using UnityEngine;

public class CheatMode : MonoBehaviour
{
    public void GetMoney()
    {
        ManagerSaveLoad.Money += 9999999999;
        ManagerSaveLoad.Ruby += 100000000;
        Singleton<UIShow>.Instance.AllUIReset(true);
        
    }

    public void MaxStageChange()
    {
        ManagerSaveLoad.MaxStage = 300;
    }
    public void ResetAllDada()
    {
        PlayerPrefs.DeleteAll();
        Singleton<ScenMoveAni>.Instance.MoveWithAni("Loby");
    }
}
