/// <summary>
/// Upgrade kinds, mostly in Gold and Ruby pairs; BoneCount comes last, so its value, ten, equals
/// the number of members before it.
/// </summary>
public enum LevelUpBone
{
    BonePowerGold,
    BonePowerRuby,
    BonePowerCriPersentGold,
    BonePowerCriPersentRuby,
    BonePowerCriDamageGold,
    BonePowerCriDamageRuby,
    BonePowerGetMoneyGold,
    BonePowerGetMoneyRuby,
    AutoPower,
    AutoPlusPower,
    BoneCount
}
