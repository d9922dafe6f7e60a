/// <summary>
/// 공용 UI 갱신 class
/// </summary>
public class UIShow : Singleton<UIShow>
{
    /// <summary>
    /// Shows money and rubies, and saves when save is true.
    /// </summary>
    public void AllUIReset(bool save)
    {
        Singleton<PlayerStatShow>.Instance.ShowResource();

        if (save) Singleton<ManagerSaveLoad>.Instance.SaveData();
    }
}
