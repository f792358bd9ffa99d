/*
 * Rock-material block that drops 4 or 5 items, because Unity's integer Random.Range(0, 2) never
 * returns its upper bound.
 */
using UnityEngine;

public class RedstoneOreBlock : Block
{
	private readonly bool _glowing;

	public RedstoneOreBlock(byte id, bool glowing)
		: base(id, BlockMaterial.Rock)
	{
		_glowing = glowing;
	}

	public override byte IdDropped(byte blockMetaData)
	{
		return base.IdDropped(blockMetaData);
	}

	public override int QuantityDropped()
	{
		return 4 + Random.Range(0, 2);
	}
}
