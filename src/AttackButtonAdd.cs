using UnityEngine;

/// <summary>
/// 공격 버튼 추가 및 기능 구현 클래스
/// </summary>
public class AttackButtonAdd : Singleton<AttackButtonAdd>
{
    public GameObject AttackButton;
    public Transform _content;

    public void Awake()
    {
    }

    ///<summary>
    /// (인수값으로 받은) 뼈를 공격 버튼으로 생성하는 함수.
    /// </summary>
    /// <param name="swordObj">생성하는 뼈</param>
    public void MakeAttackButton(GameObject swordObj)
    {
        // Without SetBone, the new button keeps whatever stats the prefab already carries.
        GameObject temp_btn = Instantiate(swordObj);
        // SetParent with no second argument keeps world position, so the layout under _content
        // decides where the button sits.
        temp_btn.transform.SetParent(_content);
    }

    /// <summary>
    /// (인수값으로 받은) 뼈와 정보를 공격 버튼으로 생성하는 함수.
    /// </summary>
    /// <param name="swordObj">생성하는 뼈</param>
    /// <param name="bone">생성하는 뼈에 설정할 스텟 정보</param>
    public void MakeAttackButton(GameObject swordObj, BoneStat bone)
    {
        GameObject temp_btn = Instantiate(swordObj);
        temp_btn.GetComponent<SetSwordStat>().SetBone(bone);
        temp_btn.transform.SetParent(_content);
    }

    public void WeaponBreak()
    {
        // The message shows even when there is no weapon to break, because
        // BoneDestoryAll.WeaponBreak returns early on that case.
        MsgBox.Instance.MsgShow("몬스터의 행동으로 무기를 파괴 되었습니다.");
        BoneDestoryAll.Instance.WeaponBreak();
    }
}
