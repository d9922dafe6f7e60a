/*
 * MonsterState lists monster behaviour kinds. MonsterStat is a data asset that the CreateAssetMenu
 * attribute adds to the editor's create menu as "MonsterStat", named "New Monster".
 */
using UnityEngine;

public enum MonsterState
{
    Normal = 0,
    ArmorGirl,
    ArmorGirlChainsaw,
    RedArmy,
    Archer,
    Copier,
    WeaponBreaker,
    MonHolding,
    MonsterBoss,
    PatternChanger,
    WeakTime,
    Immune,
    /// <summary>
    /// Max follows the last state, so its value, 12, equals the number of states.
    /// </summary>
    Max
}
[CreateAssetMenu(fileName = "New Monster", menuName = "MonsterStat")]
public class MonsterStat : ScriptableObject
{

    public MonsterState monsterState;
    public string MonsterName;
    public string MonsterDes;
    public int StageNumShow;
    public int Money;
    public float Health;
    public int Ruby;
    public float MoveSpeedMin;
    public float MoveSpeedMax;

    public Sprite MonSprite;

    public RuntimeAnimatorController[] ani;
}
