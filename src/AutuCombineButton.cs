/*
 * Runs a timed loop that merges two lobby bones of the same level each time a countdown runs out.
 * The loop mirrors the auto generator: ButtonAutoCombine flips ManagerSaveLoad.AutoCombine, and
 * SetAutoCombine saves the flag, restyles the button and starts or stops SetAutoCombineCo. Each
 * time the countdown expires, the coroutine picks the lowest level with at least two bones, gets
 * those bones from BoneCountLoby, and tweens two of them together. CombineLoby then replaces the
 * pair with one bone of the next level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class AutuCombineButton : Singleton<AutuCombineButton>
{
    [SerializeField] Image ReadyGazeImage;
    [SerializeField] Image ButtonImage;
    [SerializeField] Sprite[] ReadySprite;
    [SerializeField] GameObject TextObj;
    float _timer;
    /// <summary>
    /// Holds the list returned by BoneCountLoby.FindBone, which is that object's own list rather
    /// than a copy, so clearing it here also clears the list there.
    /// </summary>
    List<BoneLoby> BoneList = new List<BoneLoby>();

    void Start()
    {
        
    }

    public void StartAutoGenerator()
    {
        StartCoroutine("SetAutoCombineCo");
    }

    public void ButtonAutoCombine()
    {
        ManagerSaveLoad.AutoCombine = !ManagerSaveLoad.AutoCombine;
        SetAutoCombine();
    }

    public void SetAutoCombine()
    {
        if (ManagerSaveLoad.AutoCombine == false)
        {
            TextObj.SetActive(true);
            StopCoroutine("SetAutoCombineCo");
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("AutoCombine", ManagerSaveLoad.AutoCombine + "");
            ReadyGazeImage.fillAmount = 0;
            ButtonImage.sprite = ReadySprite[0];
            ReadyGazeImage.color = new Color(1, 1, 1, 0.5f);
        }
        else
        {
            TextObj.SetActive(false);
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("AutoCombine", ManagerSaveLoad.AutoCombine + "");

            ReadyGazeImage.fillAmount = 0;
            _timer = Singleton<CalculatorSCD>.Instance.GetAutoAttackTime(ManagerSaveLoad.PowerLevelCreateBone[8]);
            Debug.Log(_timer);
            StartCoroutine("SetAutoCombineCo");
            ReadyGazeImage.color = new Color(1, 1, 1, 1);
        }


    }

    IEnumerator SetAutoCombineCo()
    {
        // Waits 0.5 s before the first check, while the generator waits 0.1 s.
        yield return new WaitForSeconds(0.5f);
        while (ManagerSaveLoad.nowPlace == NowPlace.Loby && ManagerSaveLoad.AutoCombine == true)
        {
            yield return new WaitForSeconds(0.1f);

            if (_timer < 0)
            {

               
                _timer = Singleton<CalculatorSCD>.Instance.GetAutoCombineTime(ManagerSaveLoad.PowerLevelCreateBone[8]);

                BoneList.Clear();



                // Only levels below BoneMaxLevel are scanned, so the highest level reached is
                // never merged automatically. Example: with BoneMaxLevel 4, levels 0 to 3 are
                // checked and the first one with a count of 2 or more is used.
                for (int i = 0; i < ManagerSaveLoad.BoneMaxLevel; i++)
                {
                    if(ManagerSaveLoad.BoneNum[i] >= 2)
                    {
                        BoneList.Clear();
                        BoneList = Singleton<BoneCountLoby>.Instance.FindBone(i);
                        break;
                    }
                }

                // BoneNum comes from the last recount and can differ from the bones found, so the
                // found list is checked again.
                if(BoneList.Count >= 2)
                {
                    Vector3 pos1 = BoneList[0].transform.position;
                    Vector3 pos2 = BoneList[1].transform.position;
                    // Example: bones at x 100 and 300 with minY 200 and maxY 800 meet at (200,
                    // 500, 0), midway between them and in the middle of the play area.
                    Vector3 pos = new Vector3((pos1.x + pos2.x) * 0.5f, (SC.minY + SC.maxY) * 0.5f, 0);
                    BoneList[1].transform.DOMove(pos, 1);
                    // The callback reads the BoneList field when the 1 s tween ends, not when it
                    // starts, so the list must still hold both bones at that moment.
                    BoneList[0].transform.DOMove(pos, 1).OnComplete(() => {
                        Singleton<CombineLoby>.Instance.CombineGameobj(BoneList[0].gameObject, BoneList[1].gameObject, BoneList[0].transform.position, BoneList[0].GetBoneLevel() + 1);
                    });
                }
            }
            else
            {
                _timer -= 0.1f;
                ReadyGazeImage.fillAmount = 1 - (_timer / Singleton<CalculatorSCD>.Instance.GetAutoCombineTime(ManagerSaveLoad.PowerLevelCreateBone[8]));
            }
        }

        ReadyGazeImage.fillAmount = 0;

    }

    /// <summary>
    /// Loads the bones of level num into BoneList only when at least two are counted; otherwise the
    /// list is left unchanged.
    /// </summary>
    public void AutoCombine(int num)
    {
        if(ManagerSaveLoad.BoneNum[num] > 1)
        {
            BoneList.Clear();
            BoneList = Singleton<BoneCountLoby>.Instance.FindBone(num);
        }
    }
}
