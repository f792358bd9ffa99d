/// <summary>
/// Block shape kind: a full cube, flat, a custom shape or a mesh; Cube is the default value 0.
/// </summary>
public enum BlockType
{
    Cube, Flat, Custom, Mesh
}
