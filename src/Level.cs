/// <summary>
/// What UILevel shows of a level.
/// </summary>
public class Level
{
    public int Index;
    public string Name;
    public int Star;
    public bool Lock;
}
