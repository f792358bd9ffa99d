/// <summary>
/// ContainerBlock on the Wood material, adding nothing beyond its constructor.
/// </summary>
public class NoteBlock : ContainerBlock
{
    public NoteBlock(byte id) : base(id, BlockMaterial.Wood)
    {

    }
}
