/// <summary>
/// 도감에 보여줄 몬스터 목록
/// </summary>
public class MonsterShow : Singleton<MonsterShow>
{
    public MonsterStat[] monsters;
}
