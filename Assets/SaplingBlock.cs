/// <summary>
/// Flower-derived block with no behavior of its own; its constructor is protected, so only
/// subclasses create it.
/// </summary>
internal class SaplingBlock : FlowerBlock
{
	protected SaplingBlock(byte id)
		: base(id)
	{
	}
}
