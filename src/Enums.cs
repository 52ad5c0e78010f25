/// <summary>
/// AIType has Vertical and Chanage; Way has four values.
/// </summary>
public enum AIType
{
    Vertical, Chanage
}

public enum Way
{
    One, Two, Three, Foure
}
