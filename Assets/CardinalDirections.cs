/// <summary>
/// Six directions plus None; North is 0 and None is 6.
/// </summary>
public enum CardinalDirections
{
    North = 0,
    South,
    East,
    West,
    Top,
    Bottom,
    None
}
