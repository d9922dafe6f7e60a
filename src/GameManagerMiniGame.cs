/*
 * Runs the timing mini game. Awake loads save data, resets the hit count and reads the bone max
 * level, and GameStartButton hides the info panel and starts the target at banlanceNum speed. Each
 * HitTarget press plays an attack, locks the button for 0.3 s and asks CheckMonster whether the
 * hit landed. A hit counts and speeds the target up; the first miss sets GameOver, sets cooldown
 * slot 3 to 300 and, after half a second, pays the ruby reward and saves. Once GameOver is set,
 * further presses neither count nor end the game again.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GameManagerMiniGame : Singleton<GameManagerMiniGame>
{
    [SerializeField]
    private float banlanceNum = 1f;
    [SerializeField]
    private GameObject BoneImage;
    [SerializeField]
    private GameObject GameInFoPanel;
    [SerializeField]
    private Button AttackButton;
    [SerializeField]
    private GameObject GameEndPanel;
    [SerializeField]
    private Text resultHitText;
    [SerializeField]
    private Text resultRubyGetText;

    /// <summary>
    /// Static, so it is reset both in Awake and when the game starts.
    /// </summary>
    public static int HitNumber = 0;
    private int boneMaxLevel;
    private int effectNum;
    private void Awake()
    {
        // Loading must come before BoneMaxLevel is read below.
        Singleton<ManagerSaveLoad>.Instance.LoadData();
        GameManagerMiniGame.HitNumber = 0;
        HitTextShow();
        boneMaxLevel = ManagerSaveLoad.BoneMaxLevel;
        Debug.Log(boneMaxLevel + "맥스 레벨");
        ManagerSaveLoad.nowPlace = NowPlace.MiniGame;
        GameOver = false;
    }

    [SerializeField]
    private Text HitNumText;

    [SerializeField]
    private Animator playerAni;
    public void GameStartButton()
    {
        Singleton<MiniGameTarget>.Instance.ChangeSpeed(banlanceNum);
        
        GameInFoPanel.SetActive(false);
        HitNumber = 0;
        
    }
    private bool GameOver = false;
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Singleton<MsgBox>.Instance.SetGoLoby();
        }
    }

    public void HitTarget()
    {
       
        playerAni.SetTrigger("atk");
        // Disabling the Button blocks clicks until ButtonOnAgain turns it back on.
        AttackButton.enabled = false;
        StartCoroutine(ButtonOnAgain());
        if (Singleton<CheckMonster>.Instance.MiniGameHit())
        {
            if (!GameOver)
            {
                Singleton<ManagerEffectSound>.Instance.PlaySwingSound(0);
                // The effect index is drawn from 0 to boneMaxLevel-1.
                effectNum = UnityEngine.Random.Range(0, boneMaxLevel);
                Singleton<MakeBoneAttackEffect>.Instance.MakeEffect(effectNum);
                Debug.Log(effectNum + "뼈가 나");
                HitNumber++;

                // Example: with banlanceNum 1, the third hit sets the speed to 4.
                Singleton<MiniGameTarget>.Instance.ChangeSpeed((HitNumber + 1) * banlanceNum);
                Debug.Log("good");
            }
        }
        else if (!GameOver)
        {
            GameOver = true;
            // Written right away, before the delayed reward, so it is set even if the end panel is
            // missing.
            ManagerSaveLoad.EnterCoolTime[3] = 300f;
            effectNum = UnityEngine.Random.Range(0, boneMaxLevel);
            Singleton<ManagerEffectSound>.Instance.PlaySwingSound(3);
            Singleton<DamageShow>.Instance.ShowDamage(0);
            Debug.Log("GameEnd");
            StartCoroutine(GameEnd());
            
        }
        HitTextShow();
    }
   
    IEnumerator GameEnd()
    {
        yield return new WaitForSeconds(0.5f);
        // The reward, save and cry animation happen only when the end panel is assigned.
        if (GameEndPanel != null)
        {
            GameEndPanel.SetActive(true);
            ManagerSaveLoad.Ruby += GetBouse();
            Singleton<PlayerStatShow>.Instance.ShowResource();
            Singleton<ManagerSaveLoad>.Instance.SaveData();
            playerAni.SetTrigger("cry");
        }

    }

    IEnumerator ButtonOnAgain()
    {
        yield return new WaitForSeconds(0.3f);
        AttackButton.enabled = true;
    }

    public void HitTextShow()
    {
        
        HitNumText.text = HitNumber+string.Empty;
        resultHitText.text = HitNumber + "회 공격 성공";
        resultRubyGetText.text = GetBouse() + "루비 획득";
    }

    /// <summary>
    /// Half the hits rounded down, plus one, capped at 20: 0 hits gives 1, 7 hits give 4, and 38 or
    /// more give 20.
    /// </summary>
    public int GetBouse()
    {
        int bouse = HitNumber / 2 +1;
        if(bouse >= 20)
        {
            bouse = 20;
        }
        return bouse;
    }


    /// <summary>
    /// Spawns a bone image with the ListBoneBattle sprite at boneNum and tweens it to the BoneToGo
    /// target while it scales up and then down.
    /// </summary>
    public void ClickMotion(int boneNum)
    {
        GameObject clickBone = Instantiate(BoneImage, transform.position, Quaternion.identity);
        clickBone.GetComponent<Image>().sprite = Singleton<ListBoneBattle>.Instance.ListBoneStat[boneNum].BoneSprite;
        clickBone.transform.SetParent(Singleton<BoneToGo>.Instance.GetTransform());
        Sequence sequence = DOTween.Sequence();
        sequence.Append(clickBone.transform.DOMove(Singleton<BoneToGo>.Instance.GetTransform().position, Singleton<BoneToGo>.Instance.Speed)); 
        sequence.Play();
        Sequence sequence2 = DOTween.Sequence();
        sequence2.Append(clickBone.transform.DOScale(Singleton<BoneToGo>.Instance.ScaleToLarge, Singleton<BoneToGo>.Instance.LageTime));
        sequence2.Append(clickBone.transform.DOScale(Singleton<BoneToGo>.Instance.SacleToSmall, Singleton<BoneToGo>.Instance.SmallTime));
        sequence2.Play();

        // Destroyed after the move duration, so a longer scale sequence is cut short.
        Destroy(clickBone, Singleton<BoneToGo>.Instance.Speed);

    }
}
