/*
 * Manages a lobby button that spends stored summon charges to spawn bones, and runs a coroutine
 * that refills those charges over time. The charge count lives in MaxNumToCreate and is written to
 * ObscuredPrefs under "MaxNumToCreate" after each change, so it survives restarts. A summon must
 * pass two gates: charges above zero, and the bone count below a cap. It then rolls a level
 * through GetChanceUpgrade, hands the matching stat entry to SummonBoneLoby and updates the record
 * level. Start loads the count and launches TimeCheck; until it runs, the count is zero and
 * summons are refused.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SummonButtonLoby : Singleton<SummonButtonLoby>
{
    private Animator animator;
    /// <summary>
    /// Summon charges left. TimeCheck raises it by one per interval, but never past the cap from
    /// GetBoneCreateMaxNumCreate.
    /// </summary>
    int MaxNumToCreate;   
    /// <summary>
    /// Seconds left until the next refill, counted down by 0.1 each TimeCheck tick.
    /// </summary>
    float _timer;
    float _setTimer;

    [SerializeField]
    Image _buffImage;
    [SerializeField]
    Text NumText;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }
    /// <summary>
    /// Percent chance that a manual summon costs no charge: half of entry 9, so a value of 20 gives
    /// 10, matched by random draws below 10 out of 0 to 100.
    /// </summary>
    float FreeBone()
    {
        return ManagerSaveLoad.PowerLevelCreateBone[9] * .5f;
    }
    public void SummonLoby()
    {
        // Both gates must pass; the else-if chain below reports which one failed, checking charges
        // first.
        if (MaxNumToCreate > 0 && BoneCountLoby.BoneCount < Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNum(ManagerSaveLoad.PowerLevelCreateBone[0]))
        {
            Singleton<ManagerSaveLoad>.Instance.SummonBouse();

            Singleton<ManagerEffectSound>.Instance.PlaySwingSound(1);
            animator.SetTrigger("Summon");
            float randomNum = UnityEngine.Random.Range(0f, 100f);
            
            Debug.Log(randomNum + "이제 확률");
            // A free summon keeps the charge; the unchanged count is still saved below.
            if (FreeBone() >= randomNum)
            {
                Singleton<MsgBox>.Instance.MsgShow("무료 뼈생성!");
            }
            else
            {
                MaxNumToCreate--;
            }
           
            ObscuredPrefs.SetString("MaxNumToCreate", MaxNumToCreate + string.Empty);

            // Level from 0 to 5, used as the index into ListBoneStat; each call rolls afresh.
            int num = GetChanceUpgrade();

            Singleton<SummonBoneLoby>.Instance.SummonMove(Singleton<ListBoneLoby>.Instance.BonePrefab, Singleton<SummonBoneLoby>.Instance.SetPositionSummon(), Singleton<ListBoneLoby>.Instance.ListBoneStat[num]);
            

            // Only a level above the stored record opens the popup, and the sprite is read after
            // the assignment, so it belongs to the level just rolled.
            if(ManagerSaveLoad.BoneMaxLevel < num)
            {
                ManagerSaveLoad.BoneMaxLevel = num;
                string text;
                if (ManagerSaveLoad.BoneMaxLevel == 5 || ManagerSaveLoad.BoneMaxLevel == 10||ManagerSaveLoad.BoneMaxLevel == 15||ManagerSaveLoad.BoneMaxLevel == 20)
                {
                    text = "새로운 강화법을 찾으셨습니다. 생산 탭을 눌러 확인해 주세요";
                }
                else
                {
                    text = "새 뼈를 획득하셨습니다 ";
                }
                Singleton<MsgBox>.Instance.OpenNewBone(Singleton<ListBoneLoby>.Instance.ListBoneStat[ManagerSaveLoad.BoneMaxLevel].BoneSprite, text);
            }

            Singleton<BoneCountLoby>.Instance.CountBoneNum(true);
            // "Zero" puts the animator in its empty state; TimeCheck clears it when a charge comes
            // back.
            if (MaxNumToCreate == 0)
            {
                animator.SetBool("Zero", true);
            }
            Singleton<ManagerSaveLoad>.Instance.SaveData();
        }
        else  if (MaxNumToCreate <= 0)
        {
            Singleton<MsgBox>.Instance.MsgShow(Singleton<MsgBox>.Instance.NeedBone);
        }
        else if(BoneCountLoby.BoneCount >= Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNum(ManagerSaveLoad.PowerLevelCreateBone[0]))
        {
            Singleton<MsgBox>.Instance.MsgShow(Singleton<MsgBox>.Instance.NeedMaxBone);
        }
        else
        {
            Debug.Log("?");
        }
        
        // Runs on every path, refusals included, so the text always shows the current count.
        UIReset();
    }


    /// <summary>
    /// Same flow as SummonLoby, but every success spends a charge, there is no free-summon roll,
    /// and a failed gate shows nothing.
    /// </summary>
    public void SummonLobyForAuto()
    {
     
        if (MaxNumToCreate > 0 && BoneCountLoby.BoneCount < Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNum(ManagerSaveLoad.PowerLevelCreateBone[0]))
        {
            Singleton<ManagerSaveLoad>.Instance.SummonBouse();

            Singleton<ManagerEffectSound>.Instance.PlaySwingSound(1);
            animator.SetTrigger("Summon");
            
            MaxNumToCreate--;


            ObscuredPrefs.SetString("MaxNumToCreate", MaxNumToCreate + string.Empty);
            int num = GetChanceUpgrade();
            Singleton<SummonBoneLoby>.Instance.SummonMove(Singleton<ListBoneLoby>.Instance.BonePrefab, Singleton<SummonBoneLoby>.Instance.SetPositionSummon(), Singleton<ListBoneLoby>.Instance.ListBoneStat[num]);
            if (ManagerSaveLoad.BoneMaxLevel < num)
            {
                ManagerSaveLoad.BoneMaxLevel = num;
                string text;
                if (ManagerSaveLoad.BoneMaxLevel == 5 || ManagerSaveLoad.BoneMaxLevel == 10 || ManagerSaveLoad.BoneMaxLevel == 15 || ManagerSaveLoad.BoneMaxLevel == 20)
                {
                    text = "새로운 강화법을 찾으셨습니다. 생산 탭을 눌러 확인해 주세요";
                }
                else
                {
                    text = "새 뼈를 획득하셨습니다 ";
                }
                Singleton<MsgBox>.Instance.OpenNewBone(Singleton<ListBoneLoby>.Instance.ListBoneStat[ManagerSaveLoad.BoneMaxLevel].BoneSprite, text);
                Debug.Log("새삥 ");
            }


            Singleton<BoneCountLoby>.Instance.CountBoneNum(true);
            if (MaxNumToCreate == 0)
            {
                animator.SetBool("Zero", true);
            }
            Singleton<ManagerSaveLoad>.Instance.SaveData();
        }
        else if (MaxNumToCreate <= 0)
        {
            
        }
        else if (BoneCountLoby.BoneCount >= Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNum(ManagerSaveLoad.PowerLevelCreateBone[0]))
        {
           
        }
        else
        {
            Debug.Log("?");
        }

        UIReset();
    }


   /// <summary>
   /// Tries the highest tier first and returns at the first success, so lower rolls are skipped.
   /// Tier 5 comes only from artifact 10; tiers 4 to 1 come from bone entry 6 to 3 or artifact 9 to
   /// 6; otherwise the result is 0.
   /// </summary>
   public int GetChanceUpgrade()
   {
        if(GetArtiBoolBoneUpgrade(10))
        {
            return 5;
        }
        else if(GetBoolBoneUpgrade(6) || GetArtiBoolBoneUpgrade(9))
        {
            return 4;
        }
        else if (GetBoolBoneUpgrade(5) || GetArtiBoolBoneUpgrade(8))
        {
            return 3;
        }
        else if (GetBoolBoneUpgrade(4) || GetArtiBoolBoneUpgrade(7))
        {
            return 2;
        }
        else if (GetBoolBoneUpgrade(3) || GetArtiBoolBoneUpgrade(6))
        {
            return 1;
        }
        else
        {
            return 0;
        }
   }
   public bool GetBoolBoneUpgrade(int num)
    {
        // With int arguments, Random.Range returns 0 to 99, so a rate of 0.25 gives Getpersent 25
        // and succeeds on 25 of 100 values; a rate of 1 or more always succeeds.
        float ranNum = UnityEngine.Random.Range(0, 100);
        float Getpersent = Singleton<CalculatorSCD>.Instance.GetPersentBoneLevelUp(ManagerSaveLoad.PowerLevelCreateBone[num]) * 100;
        if (ranNum < Getpersent)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Same test as GetBoolBoneUpgrade, with the rate taken from ArtifactLevel[num].
    /// </summary>
    public bool GetArtiBoolBoneUpgrade(int num)
    {
        float ranNum = UnityEngine.Random.Range(0, 100);
        float Getpersent = Singleton<CalculatorSCD>.Instance.GetPersentArtiBoneLevelUp(ManagerSaveLoad.ArtifactLevel[num]) * 100;
        if (ranNum < Getpersent)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    private void Start()
    {
        _timer = Singleton<CalculatorSCD>.Instance.GetBoneCreateLevelTimeCreate(ManagerSaveLoad.PowerLevelCreateBone[1]);
        // The count is stored as text, and the default is 5 when no key is saved. int.Parse throws
        // if the stored text is not a whole number.
        MaxNumToCreate = int.Parse(ObscuredPrefs.GetString("MaxNumToCreate", 5 + string.Empty));
        if (MaxNumToCreate == 0)
        {
            animator.SetBool("Zero", true);
        }
        StartTimeCheck();
        UIReset();
    }
    public void StartTimeCheck()
    {
        StartCoroutine("TimeCheck");
    }
    public void UIReset()
    {
        NumText.text = MaxNumToCreate + "/" +Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNumCreate(ManagerSaveLoad.PowerLevelCreateBone[2]);
    }

    IEnumerator TimeCheck()
    {
        while (true) {
            // Ticks every 0.1 seconds while the object lives, and each countdown step subtracts
            // that same 0.1.
            yield return new WaitForSeconds(0.1f);
            // At the cap the bar shows full and _timer is left alone, so the countdown pauses
            // until a summon spends a charge.
            if (MaxNumToCreate == Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNumCreate(ManagerSaveLoad.PowerLevelCreateBone[2]))
            {
                _buffImage.fillAmount = 1f;
            }
            else if (_timer < 0)
            {

                // The timer resets before the cap check, so a fresh full interval starts even when
                // no charge is added.
                _timer = Singleton<CalculatorSCD>.Instance.GetBoneCreateLevelTimeCreate(ManagerSaveLoad.PowerLevelCreateBone[1]);

                if (MaxNumToCreate < Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNumCreate(ManagerSaveLoad.PowerLevelCreateBone[2]))
                {
                    MaxNumToCreate++;
                    animator.SetBool("Zero", false);


                    // Announces a full lobby only while the player is in battle.
                    if (MaxNumToCreate == Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNumCreate(ManagerSaveLoad.PowerLevelCreateBone[2]) && ManagerSaveLoad.nowPlace == NowPlace.InBattle)
                    {
                        Singleton<MsgBox>.Instance.MsgShow("로비에 뼈가 가득찻습니다.");
                    }


                }
              
                UIReset();
                // Saves on every refill tick, so a charge gained survives a restart.
                ObscuredPrefs.SetString("MaxNumToCreate", MaxNumToCreate + string.Empty);
            }


            else
            {
                _timer -= 0.1f;
                // The fill grows from 0 to 1 as the timer runs down: with a 10 second interval and
                // 7.5 left, fill is 1 - 0.75 = 0.25.
                _buffImage.fillAmount = 1 - (_timer / Singleton<CalculatorSCD>.Instance.GetBoneCreateLevelTimeCreate(ManagerSaveLoad.PowerLevelCreateBone[1]));
            }
        }
        

    }

}
