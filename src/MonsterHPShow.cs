/*
 * Drives the single on-screen monster HP bar and name label, which MonsterHP updates through the
 * singleton instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterHPShow : Singleton<MonsterHPShow>
{
    [SerializeField]
    Image HpImageMother;
    [SerializeField]
    Image HpImage;
    [SerializeField]
    Text monsterNameText;

    Color offColor = new Color(1f, 1f, 1f, 0f);
    Color onColor = new Color(1f, 1f, 1f, 1f);

    public void SetMonsterName(string _name)
    {
        monsterNameText.text = _name;
    }
    public void HPShow(double NowHp, double MaxHp)
    {
        // Fill is current HP over maximum HP, so a MaxHp of zero gives infinity or NaN. Image
        // clamps fillAmount to 0..1, so negative HP shows an empty bar.
        HpImage.fillAmount = (float)(NowHp / MaxHp);
    }
    public void HpShowOff()
    {
        // Hides the bar by setting alpha to zero rather than disabling objects, and HpShowOn sets
        // it back to one.
        HpImageMother.color = offColor;
        HpImage.color = offColor;
        monsterNameText.color = offColor;
    }
    public void HpShowOn()
    {
        HpImageMother.color = onColor;
        HpImage.color = onColor;
        monsterNameText.color = onColor;
    }
}
