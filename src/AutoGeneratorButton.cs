/*
 * Runs a timed loop that summons a lobby bone each time a countdown runs out, and shows the
 * countdown as a filling gauge. ButtonAuto flips the shared ManagerSaveLoad.AutoBoneGenerator
 * flag, and SetAutoGenerator then applies it: it saves the flag, restyles the button, and starts
 * or stops the AutoGenerator coroutine. That coroutine reads and writes the _timer field every 0.1
 * s and also ends by itself once the player leaves the lobby.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AutoGeneratorButton : Singleton<AutoGeneratorButton>
{
    [SerializeField] Image ReadyGazeImage;
    [SerializeField] Image ButtonImage;
    [SerializeField] Sprite[] ReadySprite;
    [SerializeField] GameObject TextObj;
    float _timer;

    void Start()
    {
        
    }

    public void StartAutoGenerator()
    {
        StartCoroutine("AutoGenerator");
    }

    public void ButtonAuto()
    {
        ManagerSaveLoad.AutoBoneGenerator = !ManagerSaveLoad.AutoBoneGenerator;
        SetAutoGenerator();
    }

    /// <summary>
    /// The flag is saved as the text of the bool, "True" or "False". Both branches empty the gauge,
    /// and only the off branch swaps the button sprite.
    /// </summary>
    public void SetAutoGenerator()
    {
        if (ManagerSaveLoad.AutoBoneGenerator == false)
        {
            TextObj.SetActive(true);
            // Stops the running loop by the name it was started with.
            StopCoroutine("AutoGenerator");
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("AutoBoneGenerator", ManagerSaveLoad.AutoBoneGenerator + "");
            ReadyGazeImage.fillAmount = 0;
            ButtonImage.sprite = ReadySprite[0];
            ReadyGazeImage.color = new Color(1, 1, 1, 0.5f);
        }
        else
        {
            
            TextObj.SetActive(false);
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("AutoBoneGenerator", ManagerSaveLoad.AutoBoneGenerator + "");

            ReadyGazeImage.fillAmount = 0;
            // Reloading the timer here makes each switch-on wait a full interval before the first
            // summon.
            _timer = Singleton<CalculatorSCD>.Instance.GetAutoGeneratorTime(ManagerSaveLoad.PowerLevelCreateBone[7]);
            StartCoroutine("AutoGenerator");
            ReadyGazeImage.color = new Color(1, 1, 1, 1);
        }
       
    }

    IEnumerator AutoGenerator()
    {

        yield return new WaitForSeconds(0.1f);
        Debug.Log(Singleton<CalculatorSCD>.Instance.GetAutoGeneratorTime(ManagerSaveLoad.PowerLevelCreateBone[7]) + "생성 타임");
        while (ManagerSaveLoad.nowPlace == NowPlace.Loby && ManagerSaveLoad.AutoBoneGenerator == true)
        {
            yield return new WaitForSeconds(0.1f);

            if (_timer < 0)
            {
                
                _timer = Singleton<CalculatorSCD>.Instance.GetAutoGeneratorTime(ManagerSaveLoad.PowerLevelCreateBone[7]);
                Singleton<SummonButtonLoby>.Instance.SummonLobyForAuto();
            }
            else
            {
                // Example: with a 2 s interval, after 1 s the timer is 1 and the gauge is 1 - 1/2,
                // half full. One tick after the timer drops below zero, a bone is summoned and the
                // countdown restarts.
                _timer -= 0.1f;
                ReadyGazeImage.fillAmount = 1 - (_timer / Singleton<CalculatorSCD>.Instance.GetAutoGeneratorTime(ManagerSaveLoad.PowerLevelCreateBone[7]));
            }
        }

        // Reached when the loop condition fails, so the gauge is left empty after leaving the
        // lobby or switching off.
        ReadyGazeImage.fillAmount = 0;

    }
}
