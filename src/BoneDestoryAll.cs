/*
 * Manages the bones parented under this object: it removes them all, breaks one weapon at random,
 * checks for the end of a battle and runs the auto attack toggle. GameEnd and SetAutoAttack each
 * keep one coroutine handle and stop the earlier run before starting another. The auto attack
 * setting lives in ManagerSaveLoad.AutoAttack, is written to ObscuredPrefs on each toggle, and
 * OnEnable reapplies it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 모든 뼈를 파괴하는 클래스
/// </summary>
public class BoneDestoryAll : Singleton<BoneDestoryAll>
{
    [SerializeField] private Image AutoAttackButton;
    [SerializeField] private Image AutoAttackImage;
    [SerializeField] private Sprite[] autoAttackSp;
    /// <summary>
    /// Seconds left before the next auto attack, counted down in steps of 0.1 by AutoAttackCo.
    /// </summary>
    private float _timer;
    private Coroutine autoAttackRoutine;
    private Coroutine gameEndRoutine;

    public void BoneDes()
    {
        BoneDestory[] bones;
        bones = GetComponentsInChildren<BoneDestory>();

        for (int i = 0; i < bones.Length; i++)
        {
            bones[i].BoneDes();
        }
    }

    public void WeaponBreak()
    {
        RealAttack[] bones;
        bones = GetComponentsInChildren<RealAttack>();

        if (bones.Length <= 0)
            return;

        // Range with int arguments excludes the upper bound, so with 3 weapons the index is 0, 1
        // or 2.
        int random = UnityEngine.Random.Range(0, bones.Length);

        bones[random].DestoryWeapon();
    }

    /// <summary>
    /// 게임 종료 조건 체크하는 함수// 실패할시 끝!.....
    /// </summary>
    float GameEndTimer;
    bool GameEndBool;
    public void GameEnd()
    {
        // Restarting the coroutine means the 2 second wait counts from the latest call.
        if (gameEndRoutine != null)
            StopCoroutine(gameEndRoutine);
        gameEndRoutine = StartCoroutine(GameEndCheckCo());
    }

    /// <summary>
    /// 게임 종료 체크 코루틴
    /// </summary>
    /// <returns></returns>
    IEnumerator GameEndCheckCo()
    {
        yield return new WaitForSeconds(2);
        BoneDestory[] bones = GetComponentsInChildren<BoneDestory>();
        if (bones.Length <= 0)
        {
            MsgBox.Instance.OpenBattleEndPanel();
        }
    }

    private void OnEnable()
    {
        // Inverting first lets SetAutoAttack invert it back, so a saved true ends as true with the
        // coroutine started and a saved false stays false.
        ManagerSaveLoad.AutoAttack = !ManagerSaveLoad.AutoAttack;
        SetAutoAttack();
    }

    public void SetAutoAttack()
    {
        if (ManagerSaveLoad.AutoAttack)
        {
            ManagerSaveLoad.AutoAttack = false;
            if (autoAttackRoutine != null)
                StopCoroutine(autoAttackRoutine);
            ObscuredPrefs.SetString("AutoAttack", ManagerSaveLoad.AutoAttack + string.Empty);
            AutoAttackImage.fillAmount = 0;
            AutoAttackButton.sprite = autoAttackSp[1];
            AutoAttackButton.color = new Color(1, 1, 1, 0.5f);
        }
        else
        {
            ManagerSaveLoad.AutoAttack = true;
            ObscuredPrefs.SetString("AutoAttack", ManagerSaveLoad.AutoAttack + string.Empty);
            AutoAttackImage.fillAmount = 0;
            // The first countdown uses the generator time, and later ones use GetAutoAttackTime.
            _timer = CalculatorSCD.Instance.GetAutoGeneratorTime(ManagerSaveLoad.PowerLevelAutoAttack);
            if (autoAttackRoutine != null)
                StopCoroutine(autoAttackRoutine);
            autoAttackRoutine = StartCoroutine(AutoAttackCo());
            AutoAttackButton.sprite = autoAttackSp[0];
            AutoAttackButton.color = new Color(1, 1, 1, 1);

        }
    }

    IEnumerator AutoAttackCo()
    {
        yield return new WaitForSeconds(0.5f);

        while (ManagerSaveLoad.AutoAttack)
        {
            yield return new WaitForSeconds(0.1f);

            // When the countdown drops below zero it resets even if no monster is present or no
            // weapon remains, so that cycle passes without an attack.
            if (_timer < 0f)
            {
                _timer = CalculatorSCD.Instance.GetAutoAttackTime(ManagerSaveLoad.PowerLevelAutoAttack);
                

                RealAttack[] bones;
                bones = GetComponentsInChildren<RealAttack>();

                if (MakeMonsterBattle.Instance.CheckMonster())
                {
                    if (bones.Length > 0)
                    {                       
                        bones[0].AttackMon();
                    }
                }
            }
            else
            {
                _timer -= 0.1f;

                // Example: with an attack time of 2, _timer goes from 1.0 to 0.9, giving a fill of
                // 1 - 0.45 = 0.55.
                AutoAttackImage.fillAmount = 1 - (_timer / CalculatorSCD.Instance.GetAutoAttackTime(ManagerSaveLoad.PowerLevelAutoAttack));
            }
        }

        AutoAttackImage.fillAmount = 0;
    }
}
