/*
 * Holds one bone weapon's stats. SetBone stores the BoneStat and its number, initializes the
 * sibling RealAttack and sets the sprite. The getters then combine the bone's base damage with
 * gold, ruby and artifact levels, read fresh from ManagerSaveLoad on every call. ClickMotion
 * spawns a copy of the bone image that flies and pulses toward the BoneToGo target.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SetSwordStat : MonoBehaviour
{
    BoneStat bone;
    int swordNum;
    [SerializeField]
    Image BoneImage;
    [SerializeField]
    GameObject boneImageObj;
    bool imageRotate;
    public int GetNum()
    {
        return swordNum;
    }
    public void SetBone(BoneStat stat)
    {
        bone = stat;
        // Must be set before any getter runs, since they all index by swordNum; SetInit receives
        // the same number.
        swordNum = bone.BoneNum;
        GetComponent<RealAttack>().SetInit(swordNum);
        BoneImage.sprite = bone.BoneSprite;
        imageRotate = bone.ImageRotate;
        if (imageRotate)
        {
            // Tilts the image 45 degrees around z. Nothing here resets the rotation when
            // ImageRotate is false.
            boneImageObj.transform.rotation = Quaternion.Euler(0, 0, 45);
        }
    }

    public float GetDamage()
    {
        // Base damage is the table value for the next index times one plus the type level: bone 0
        // at type level 2 gives 1 * 3 = 3.
        float num = Singleton<CalculatorSCD>.Instance.GetDamageNum(swordNum + 1) * (1 + ManagerSaveLoad.TypeLevelBone[swordNum]);

        float damageupnumGold = num * Singleton<CalculatorSCD>.Instance.GetDamagUpPersent(ManagerSaveLoad.PowerLevelDamage);
        float damageupnumRuby = num * Singleton<CalculatorSCD>.Instance.GetDamagUpPersentRuby(ManagerSaveLoad.PowerLevelDamageRuby);

        // Artifact slots 0 and 3 each add 5 percent of the base per level. With base 3, damage
        // level 10 adds 0.3 and slot 0 at level 2 adds 0.3, so 3.6 rounds to 4.
        float damageUpnumArtifact1 = num * Singleton<CalculatorSCD>.Instance.GetBousePersent(ManagerSaveLoad.ArtifactLevel[0], 5);
        float damageUpnumArtifact2 = num * Singleton<CalculatorSCD>.Instance.GetBousePersent(ManagerSaveLoad.ArtifactLevel[3], 5);

        float damageAll = num + damageupnumGold + damageupnumRuby + damageUpnumArtifact1 + damageUpnumArtifact2;
        float damageAllRound = Singleton<CalculatorSCD>.Instance.GetRound(damageAll);
        return damageAllRound;
    }
    public float GetCriPersent()
    {
        // The fractions are summed, then turned into a percent. Gold level 10 (0.05) plus ruby
        // level 2 (0.02) gives 7, which RealAttack compares against a 0 to 99 roll.
        float criPesentNum = (Singleton<CalculatorSCD>.Instance.GetCriPersentGold(ManagerSaveLoad.PowerLevelCriPersent) +
            Singleton<CalculatorSCD>.Instance.GetCriPersentRuby(ManagerSaveLoad.PowerLevelCriPersentRuby)+
            Singleton<CalculatorSCD>.Instance.GetBousePersent(ManagerSaveLoad.ArtifactLevel[4], 1))*100;
        criPesentNum = Singleton<CalculatorSCD>.Instance.GetRound(criPesentNum);
        return criPesentNum;
    }
    public float GetCriDamage()
    {
        float num = GetDamage();
        // Crit starts at 1.5 times normal damage before upgrades. Damage 10 with gold crit level 2
        // (+1) and artifact slot 2 at level 1 (+1) gives 10 + 5 + 1 + 1 = 17.
        float criDamageHalf = GetDamage() * 0.5f;
        float criDamageGold = num * Singleton<CalculatorSCD>.Instance.GetCriDamageGold(ManagerSaveLoad.PowerLevelCriDamage);
        float criDamageRuby = num * Singleton<CalculatorSCD>.Instance.GetCriDamageRuby(ManagerSaveLoad.PowerLevelCriDamageRuby);
        float criDamageArtifact = num * Singleton<CalculatorSCD>.Instance.GetBousePersent(ManagerSaveLoad.ArtifactLevel[2], 10);

        float allNum = num + criDamageHalf + criDamageGold + criDamageRuby + criDamageArtifact;
        float allNumRound = Singleton<CalculatorSCD>.Instance.GetRound(allNum);
        return allNumRound;
    }
    public int GetMaxAttack()
    {
        return Singleton<CalculatorSCD>.Instance.GetMaxAttackNum(ManagerSaveLoad.TypeLevelBone[swordNum]);

    }
    public void ClickMotion()
    {
        // The copy is parented under the BoneToGo transform, keeping its world position. It moves
        // onto that transform over Speed seconds while a second sequence scales it up, then down.
        // It is destroyed after Speed seconds whether or not the scaling has finished.
        GameObject obj1 = Instantiate(boneImageObj, transform.position, Quaternion.identity);
        obj1.transform.SetParent(Singleton<BoneToGo>.Instance.GetTransform());
        Sequence seq = DOTween.Sequence();

        seq.Append(obj1.transform.DOMove(Singleton<BoneToGo>.Instance.GetTransform().position, Singleton<BoneToGo>.Instance.Speed));
        seq.Play();

        Sequence seq2 = DOTween.Sequence();

        seq2.Append(obj1.transform.DOScale(Singleton<BoneToGo>.Instance.ScaleToLarge, Singleton<BoneToGo>.Instance.LageTime));
        seq2.Append(obj1.transform.DOScale(Singleton<BoneToGo>.Instance.SacleToSmall, Singleton<BoneToGo>.Instance.SmallTime));
        seq2.Play();

        Destroy(obj1, Singleton<BoneToGo>.Instance.Speed);
    }
}
