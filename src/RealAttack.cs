/*
 * Runs one weapon's attacks. SetInit must run first to set its use count from the bone's type
 * level. Each AttackMon call then takes damage and crit damage from the sibling SetSwordStat, hits
 * the last monster in MakeMonsterBattle.Enemies and spends a use. When uses reach zero, or a
 * WeaponBreaker is hit, the weapon object is destroyed and BoneDestoryAll.GameEnd runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class RealAttack : MonoBehaviour
{
    Accurancy accurancyAttack;

    int AttackNum = 0;
    int MaxNum = 0;
    public Text MaxAttackText;
    int SwordNum;
    public void SetInit(int _value)
    {
        // MaxNum and AttackNum start equal, so the counter first reads for example "3/3".
        MaxNum = Singleton<CalculatorSCD>.Instance.GetMaxAttackNum(ManagerSaveLoad.TypeLevelBone[_value]);
        AttackNum = MaxNum;
        SwordNum = _value;

        ShowAttackNum();
    }
    public void AttackMon()
    {

        GetComponent<SetSwordStat>().ClickMotion();
        Singleton<ManagerEffectSound>.Instance.PlaySwingSound();
        accurancyAttack = Singleton<CheckMonster>.Instance.AttackAccuracyType();
        // Both amounts use the same hit multiplier. A Good hit turns 10 and 16 into 15 and 24, and
        // a Bad hit turns them into 7 and 11.2, which rounds to 11.
        float num = GetComponent<SetSwordStat>().GetDamage() * Singleton<CalculatorSCD>.Instance.GetAccurancyNum(accurancyAttack);
        float numCri = GetComponent<SetSwordStat>().GetCriDamage() * Singleton<CalculatorSCD>.Instance.GetAccurancyNum(accurancyAttack);

        num = Singleton<CalculatorSCD>.Instance.GetRound(num);
        numCri = Singleton<CalculatorSCD>.Instance.GetRound(numCri);
        Singleton<MakeBoneAttackEffect>.Instance.MakeEffect(GetComponent<SetSwordStat>().GetNum());
        // Monsters are counted by the "Mon" tag, but the hit goes to the last entry of Enemies, so
        // that list must be non-empty whenever a tagged object exists.
        int monCount = GameObject.FindGameObjectsWithTag("Mon").Length;
        if (monCount > 0)
        {
            int criPersent = Random.Range(0, 100);
            // The roll is 0 to 99, so a chance of 10 crits on 10 of 100 rolls.
            if (criPersent < GetComponent<SetSwordStat>().GetCriPersent())
            {
                Singleton<MakeTakeEffect>.Instance.TakeEffect(accurancyAttack, true);
                Debug.Log("크리");
                Singleton<MakeMonsterBattle>.Instance.Enemies[Singleton<MakeMonsterBattle>.Instance.Enemies.Count - 1].GetComponent<MonsterHP>().GetDamage(numCri);
            }
            else
            {
                Singleton<MakeTakeEffect>.Instance.TakeEffect(accurancyAttack, false);
                Singleton<MakeMonsterBattle>.Instance.Enemies[Singleton<MakeMonsterBattle>.Instance.Enemies.Count - 1].GetComponent<MonsterHP>().GetDamage(num);
            }
            // A WeaponBreaker target uses up all remaining uses at once instead of one.
            if (Singleton<MakeMonsterBattle>.Instance.Enemies[Singleton<MakeMonsterBattle>.Instance.Enemies.Count - 1].GetComponent<MonsterDisplay>().GetMonsterState() == MonsterState.WeaponBreaker)
            {
                DestoryWeapon();
            }
            else
            {
                CalcuAttackNum();
            }
        }
        else
        {
            // With no monster, the swing still shows a damage of 0 and spends a use.
            Singleton<DamageShow>.Instance.ShowDamage(0);
            CalcuAttackNum();
        }
    }
    /// <summary>
    /// Destroy only takes effect at the end of the frame, so ShowAttackNum afterwards still updates
    /// the text, here to "0/" and the maximum.
    /// </summary>
    public void DestoryWeapon()
    {
        AttackNum = 0;
        Singleton<BoneDestoryAll>.Instance.GameEnd();
        Destroy(gameObject);
        ShowAttackNum();
    }
    public void CalcuAttackNum()
    {
        int maxAttackcount = Random.Range(0, 100);
        // The chance is the artifact level times 0.05: level 20 gives 1, so roll 0 keeps the use.
        if (maxAttackcount < ManagerSaveLoad.ArtifactLevel[5]*0.05f)
        {

        }
        else
        {
            AttackNum--;

        }

        if (AttackNum <= 0)
        {
            Destroy(gameObject);
            Singleton<BoneDestoryAll>.Instance.GameEnd();
        }
        ShowAttackNum();
    }
    public void ShowAttackNum()
    {
        MaxAttackText.text = AttackNum + "/" + MaxNum;
    }
}
