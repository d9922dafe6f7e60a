/*
 * Tracks one monster's hit points and handles its death. Start reads the starting HP from the
 * sibling MonsterDisplay, treats it as the maximum, and draws the shared HP bar. GetDamage then
 * adjusts each hit by the current MonsterState, updates the bar and the damage popup, and at zero
 * HP starts one of two death coroutines chosen by ManagerSaveLoad.nowPlace. The in-battle path
 * pays money, counts the kill and, after the fade, asks GameManagerInBattle for the next monster.
 * The other path pays money and gems, unlocks the next boss, saves and ends the battle.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MonsterHP : MonoBehaviour
{
    /// <summary>
    /// Comes from MonsterDisplay in Start and can be replaced through SetMonsterState. GetDamage
    /// reads it on every hit to choose the damage rule.
    /// </summary>
    MonsterState monsterState;

    public AnimationCurve curve;

    MonsterDisplay mon;
    public double monHP;
    /// <summary>
    /// Set once in Start to the starting HP, so the bar ratio is current HP over the HP the monster
    /// spawned with.
    /// </summary>
    private double monMaxHP;
    public void SetMonsterState(MonsterState state)
    {
        monsterState = state;
    }
    private void Start()
    {
        mon = GetComponent<MonsterDisplay>();
        monHP = mon.GetHp();
        monMaxHP = monHP;
        // Overwrites any state passed to SetMonsterState before Start ran.
        monsterState = mon.GetMonsterState();
        Singleton<MonsterHPShow>.Instance.HPShow(monHP, monMaxHP);
    }

    /// <summary>
    /// Each branch may change damage before subtracting it, and ShowDamage displays the changed
    /// value. For example, 50 damage in WeakTime removes 100 HP and shows 100, while Immune shows
    /// 0. A state that matches no branch leaves HP and the bar untouched but still shows the raw
    /// damage.
    /// </summary>
    public void GetDamage(float damage)
    {
        if (monsterState == MonsterState.Normal)
        {
            monHP -= damage;
            Singleton<MonsterHPShow>.Instance.HPShow(monHP, monMaxHP);
        }
        else if (monsterState == MonsterState.PatternChanger)
        {
            monHP -= damage;
            Singleton<MonsterHPShow>.Instance.HPShow(monHP, monMaxHP);
            // PatternChanger triggers the display's animation change on every hit that deals
            // damage.
            mon.SetAniChange();
        }
        else if (monsterState == MonsterState.WeakTime)
        {
            Singleton<MsgBox>.Instance.MsgShow("약한 타이밍입니다 공격하세요");
            damage = damage * 2f;
            monHP -= damage;
            Singleton<MonsterHPShow>.Instance.HPShow(monHP, monMaxHP);
        }
        else if (monsterState == MonsterState.Immune)
        {
            Singleton<MsgBox>.Instance.MsgShow("몬스터가 무적 상태입니다");
            damage = 0f;
            monHP -= damage;
            Singleton<MonsterHPShow>.Instance.HPShow(monHP, monMaxHP);
        }
        else if (monsterState == MonsterState.WeaponBreaker)
        {
            Singleton<MsgBox>.Instance.MsgShow("몬스터가 무기를 파괴시켜버립니다");
            damage = 0f;
            monHP -= damage;
            Singleton<MonsterHPShow>.Instance.HPShow(monHP, monMaxHP);
        }
        Singleton<DamageShow>.Instance.ShowDamage(damage);
        // Every hit that lands at or below zero starts a coroutine, so several can be queued. The
        // tag check inside each one lets only the first act.
        if (monHP <= 0)
        {
            if (ManagerSaveLoad.nowPlace == NowPlace.InBattle)
            {
                StartCoroutine(DestoryCo());
            }
            else
            {
                StartCoroutine(BossDesCo());
            }
        }
    }

    /// <summary>
    /// Waits one frame, then retags the object so queued calls skip it. It pays the reward and
    /// moves the object under the shared dead-monster parent with its animator frozen. The next
    /// monster is requested only when the 0.5 second image fade completes.
    /// </summary>
    IEnumerator DestoryCo()
    {
        yield return null;
        if (this.tag == "Mon")
        {
            tag = "DieMon";
            ++Singleton<GameManagerInBattle>.Instance.KillNum;
           
            Singleton<MakeTakeEffect>.Instance.DieEffect();
            Singleton<MonsterHPShow>.Instance.HpShowOff();
            Singleton<MakeMoneyMove>.Instance.MakeMoney(transform);
            // GetMoneyResult is evaluated separately for the saved total and the battle tally.
            // Both match as long as its inputs do not change in between.
            ManagerSaveLoad.Money = ManagerSaveLoad.Money + GetMoneyResult();
            SC.battleMoney += GetMoneyResult();
            SC.battleMonster++;
            Singleton<ManagerSaveLoad>.Instance.MonDieBouse();
            GetComponent<Animator>().speed = 0f;
            transform.SetParent(Singleton<MakeMonsterBattle>.Instance.monsterDie);
            mon.SpeedImage.DOFade(0f, 0.4f);
            mon.MonImage.DOFade(0f, 0.5f).OnComplete(() => { ReadyNext(); });
        }
    }
    /// <summary>
    /// The tag check makes only the first hit that reached zero pay. It also pays gems, unlocks the
    /// next boss, saves, and destroys itself in the same frame, so the fades are cut short.
    /// </summary>
    IEnumerator BossDesCo()
    {
        yield return null;

        if (this.tag != "Mon") yield break;
        tag = "DieMon";
        Singleton<MakeTakeEffect>.Instance.DieEffect();
        Singleton<MonsterHPShow>.Instance.HpShowOff();
        Singleton<MakeMoneyMove>.Instance.MakeMoney(transform);
        ManagerSaveLoad.Money = ManagerSaveLoad.Money + GetMoneyResult();
        ManagerSaveLoad.Ruby = ManagerSaveLoad.Ruby + mon.GetRuby();
        Singleton<ManagerSaveLoad>.Instance.MonDieBouse();
        GetComponent<Animator>().speed = 0f;
        transform.SetParent(Singleton<MakeMonsterBattle>.Instance.monsterDie);

        SC.bossMoney = GetMoneyResult();
        SC.bossRuby = mon.GetRuby();
        Singleton<PlayerStatShow>.Instance.ShowResource();
        mon.SpeedImage.DOFade(0f, 0.4f);
        mon.MonImage.DOFade(0f, 0.5f);
        BossEndCheck();
        Singleton<ManagerSaveLoad>.Instance.SaveData();
        Singleton<MsgBox>.Instance.OpenBattleEndPanel();
        Destroy(this.gameObject);
    }

    IEnumerator EndCo()
    {
        yield return new WaitForSeconds(1f);
        Singleton<MsgBox>.Instance.OpenBattleEndPanel();
    }
    

    /// <summary>
    /// Sets entry 4 of EnterCoolTime to 300 and unlocks the boss after the current one. BossNum n
    /// sets BossCanEnter[n + 1], so BossNum 3 unlocks index 4. Values outside 0 to 8 unlock
    /// nothing.
    /// </summary>
    public void BossEndCheck()
    {
        ManagerSaveLoad.EnterCoolTime[4] = 300f;
        if (SC.BossNum == 0)
        {
            ManagerSaveLoad.BossCanEnter[1] = true;
        }
        else if(SC.BossNum == 1)
        {
            ManagerSaveLoad.BossCanEnter[2] = true;
        }
        else if (SC.BossNum == 2)
        {
            ManagerSaveLoad.BossCanEnter[3] = true;
        }
        else if (SC.BossNum == 3)
        {
            ManagerSaveLoad.BossCanEnter[4] = true;
        }
        else if (SC.BossNum == 4)
        {
            ManagerSaveLoad.BossCanEnter[5] = true;
        }
        else if (SC.BossNum == 5)
        {
            ManagerSaveLoad.BossCanEnter[6] = true;
        }
        else if (SC.BossNum == 6)
        {
            ManagerSaveLoad.BossCanEnter[7] = true;
        }
        else if (SC.BossNum == 7)
        {
            ManagerSaveLoad.BossCanEnter[8] = true;
        }
        else if (SC.BossNum == 8)
        {
            ManagerSaveLoad.BossCanEnter[9] = true;
        }
    }

    public void ReadyNext()
    {
        Singleton<GameManagerInBattle>.Instance.StageSettingMonster(true);
    }
    
    /// <summary>
    /// Adds three bonuses to the monster's base money, each being the base times a CalculatorSCD
    /// multiplier taken from a saved level. It rounds the sum with GetRound and doubles it when
    /// BattleADBuff is set. With base 100 and multipliers 0.5, 0.2 and 0.1, the sum is 180, which
    /// becomes 360 under the buff if rounding leaves it unchanged. Without a MonsterDisplay it
    /// returns 1000.
    /// </summary>
    public float GetMoneyResult()
    {
        if (mon != null)
        {
            float _value = mon.GetMoney();
            float _powerBouse = mon.GetMoney() * Singleton<CalculatorSCD>.Instance.GetBouseMoneyGold(ManagerSaveLoad.PowerLevelGetMoney);
            float _powerBouse2 = mon.GetMoney() * Singleton<CalculatorSCD>.Instance.GetBouseMoneyRuby(ManagerSaveLoad.PowerLevelGetMoneyRuby);
            float _powerBouse3 = mon.GetMoney() * Singleton<CalculatorSCD>.Instance.GetBousePersent(ManagerSaveLoad.ArtifactLevel[1], 10);
            float _sumAll = _value + _powerBouse + _powerBouse2 + _powerBouse3;
            float _adBuff = 1f;
            if(ManagerSaveLoad.BattleADBuff)
            {
                _adBuff = 2f;
            }
            else
            {
                _adBuff = 1f;
            }
            float _result = _adBuff * Singleton<CalculatorSCD>.Instance.GetRound(_sumAll);
            return _result;
        }
        else
        {
            return 1000f;
        }
    }

    public void DesThisObj()
    {
        Destroy(gameObject);
    }
}
