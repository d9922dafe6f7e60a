/// <summary>
/// The scene the player is in; ManagerSaveLoad.nowPlace holds it.
/// </summary>
public enum NowPlace
{
    Intro,
    Loby,
    InBattle,
    Boss,
    MiniGame
}
