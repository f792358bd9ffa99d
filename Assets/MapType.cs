/// <summary>
/// Map source stored as a byte: random (0), flat (1) or saved (2).
/// </summary>
public enum MapType : byte
{
    Random = 0,
    Flat = 1,
	Saved = 2
}
