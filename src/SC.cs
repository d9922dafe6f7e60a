using UnityEngine;

/// <summary>
/// 씬 사이에 넘겨주는 값들. The lobby's bone area is in pixels of the 720x1280 screen.
/// </summary>
public class SC : Singleton<SC>
{
    public static int StageNum;
    public static int LastStageNum;
    public static int BossNum;
    public static bool DoorOpen;

    public static float battleMoney;
    public static int battleMonster;
    public static float bossMoney;
    public static int bossRuby;

    public static float minX = 80f;
    public static float maxX = 640f;
    public static float minY = 400f;
    public static float maxY = 1000f;

    /// <summary>
    /// 전투 시작 시 획득 기록 초기화
    /// </summary>
    public void BattleInit()
    {
        battleMoney = 0;
        battleMonster = 0;
        bossMoney = 0;
        bossRuby = 0;
    }
}
