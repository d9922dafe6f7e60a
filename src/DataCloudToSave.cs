/*
 * Serializable record of progress and settings: currencies, toggles, upgrade levels and per-slot
 * arrays, with the values a new game starts from. Every array is allocated at a fixed length with
 * all entries zero or false, so indexes past those lengths fail.
 */
using UnityEngine;

[System.Serializable]
public class DataCloudToSave{

    public double Money=0;
    public float Ruby=0;
    public bool AutoBoneGenerator = false;
    public bool AutoCombine = false;
    /// <summary>
    /// Auto attack and both sound toggles start on, while the other toggles start off.
    /// </summary>
    public bool AutoAttack = true;
    public bool BackSound = true;
    public bool EffectSound = true;

    public int BoneMaxLevel = 0;
    public int MaxStage = 0;

    public float PlayTime = 0;
    

    public bool[] BossCanEnter = new bool[20];
    public bool[] BossLock = new bool [7];
    public int[] BoneNum = new int[35];

    public int[] TypeLevelBone = new int[40];
    public bool[] TypeGetBone = new bool[40];
    public bool[] GetFirstBouseRuby = new bool[30];
    public float[] NumFreeBouseCheck = new float[30];
    public int PowerLevelDamage = 0;
    public int PowerLevelCriPersent = 0;
    public int PowerLevelCriDamage = 0;
    public int PowerLevelGetMoney = 0;
    public int PowerLevelDamageRuby = 0;
    public int PowerLevelCriPersentRuby = 0;
    public int PowerLevelCriDamageRuby = 0;
    public int PowerLevelGetMoneyRuby = 0;

    public int PowerLevelAutoAttack = 0;
    public int PowerLevelAutoAttackBouse = 0;
    public int AutoGeneratorLevel = 0;
    public int AutoCombineLevel = 0;
    public int[] PowerLevelCreateBone = new int[12];
    public int[] ArtifactLevel = new int[15];

    public float rubyYoubuy = 0;
    public float rubyYouget = 0;
    public float rubyYouUse = 0;
    public float[] EnterCoolTime = new float[10];
    /// <summary>
    /// Has no initializer, so it stays null until assigned.
    /// </summary>
    public string PlayerShowID;
}
