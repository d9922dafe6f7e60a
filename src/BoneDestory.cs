using UnityEngine;

/// <summary>
/// 뼈 사라지는 효과 구현한 클래스
/// </summary>
public class BoneDestory : MonoBehaviour
{
    /// <summary>
    /// 뼈 사라지는 효과 구현한 함수
    /// </summary>
    public void BoneDes()
    {
        // This destroys the whole GameObject, and the destruction takes effect at the end of the
        // frame.
        Destroy(this.gameObject);
    }
}
