/// <summary>
/// BreakableBlock, so its drop quantity is zero; the caller chooses its material.
/// </summary>
public class GlassBlock : BreakableBlock {
	public GlassBlock (byte id, BlockMaterial material) : base (id, material) {
	}
}
