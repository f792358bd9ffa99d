/// <summary>
/// Pairs a block's data with its integer position.
/// </summary>
public struct BlockDataPosition
{
	public BlockData BlockData;
	public Vector3i Position;
	public BlockDataPosition(BlockData block, Vector3i position)
	{
		BlockData = block;
		Position = position;
	}
}
