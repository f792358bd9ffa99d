/// <summary>
/// SandBlock variant built from an id alone; its drop id just defers to the base.
/// </summary>
internal class GravelBlock : SandBlock
{
    public GravelBlock(byte id) : base(id)
    {
    }

    public override byte IdDropped(byte blockMetaData)
    {
        return base.IdDropped(blockMetaData);
    }
}
