/*
 * Button handlers: one wipes all PlayerPrefs and reloads scene index 1; the other zeroes one
 * cooldown slot.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;


public class ResetSave : MonoBehaviour
{
    public void ButtonResetAllSave()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(1);
    }

    public void BossReset()
    {
        ManagerSaveLoad.EnterCoolTime[4] = 0f;
    }

    
}
