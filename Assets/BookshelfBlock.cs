/// <summary>
/// Wooden block that drops the base class's id, always in a quantity of three.
/// </summary>
internal class BookshelfBlock : Block {
	public BookshelfBlock (byte id) : base (id, BlockMaterial.Wood) {
	}

	public override byte IdDropped (byte blockMetaData) {
		return base.IdDropped (blockMetaData);
	}

	public override int QuantityDropped () {
		return 3;
	}
}
