using UnityEngine;

/// <summary>
/// 공격버튼에서 보낸 뼈에 대한 옵션을 설정하는 클래스
/// </summary>
public class BoneToGo : Singleton<BoneToGo>
{
    //뼈 스텟 이동 속도
    public float Speed;
    //뼈 스케일 키우는 값
    public float ScaleToLarge;
    //뼈 키우는 시간
    public float LageTime;
    //뼈 스케일 작게하는 값
    public float SacleToSmall;
    //뼈 작아지는 시간
    public float SmallTime;

    public Transform GetTransform()
    {
        // Bones read this transform as their target point.
        return transform;

    }
}
