/// <summary>
/// Concrete FluidBlock that adds nothing beyond passing its id and material through.
/// </summary>
public class FlowingBlock : FluidBlock
{
    #region Constructor

    public FlowingBlock(byte id, BlockMaterial blockMaterial) : base(id, blockMaterial)
    {
    }

    #endregion
}
