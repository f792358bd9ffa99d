/// <summary>
/// ContainerBlock on the Wood material, adding nothing beyond its constructor.
/// </summary>
public class JukeBoxBlock : ContainerBlock
{
    public JukeBoxBlock(byte id) : base(id, BlockMaterial.Wood)
    {
    }
}
