/// <summary>
/// Block shape kind, either a full cube or flat; Cube is the default value 0.
/// </summary>
public enum BlockType
{
    Cube, Flat
}
