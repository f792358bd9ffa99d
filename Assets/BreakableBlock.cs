/// <summary>
/// Block subtype whose QuantityDropped override always reports zero.
/// </summary>
public class BreakableBlock : Block {
	public BreakableBlock (byte id, BlockMaterial material) : base (id, material) {
	}

	public override int QuantityDropped () {
		return 0;
	}
}
