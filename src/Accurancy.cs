/// <summary>
/// Accuracy grades numbered one to four, so zero matches no member.
/// </summary>
public enum Accurancy
{
    Good = 1,
    Normal,
    Bad,
    Miss
}
