/*
 * Sandstone block with three variants selected by the metadata byte. The metadata indexes both the
 * localized name table and the side texture table, while the top and bottom textures come from two
 * shared rects. SetFaces ignores its arguments, fills every rect from fixed atlas cells, and must
 * run before GetFace.
 */
using System.Collections.Generic;
using UnityEngine;
using Blocks = Assets.Scripts.Enums.LangResources.Blocks;

internal class SandStoneBlock : Block
{
	private static readonly string[] SandstoneTypes = { Blocks.SandStone, Blocks.ChiseledSandstone, Blocks.SmoothSandStone };
	private Rect _topTextures;
	private Rect _bottomTextures;
	private readonly Rect[] _sideTextures = new Rect[3];

	public SandStoneBlock(byte id)
		: base(id, BlockMaterial.Rock)
	{
	}

	public override void SetFaces(params byte[] tc)
	{
		_topTextures = ConvertCoords(Atlas, 0, 11);
		_bottomTextures = ConvertCoords(Atlas, 0, 13);
		_sideTextures[0] = ConvertCoords(Atlas, 0, 12);
		_sideTextures[1] = ConvertCoords(Atlas, 5, 14);
		_sideTextures[2] = ConvertCoords(Atlas, 6, 14);
	}

	public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
	{
		switch (face)
		{
			case CubeFace.Top:
				return _topTextures;
			case CubeFace.Bottom:
				// Only metadata 0 uses the separate bottom texture; every other variant shows its
				// top texture underneath as well.
				return metaData == 0 ? _bottomTextures : _topTextures;
		}
		// Out-of-range metadata falls back to variant 0, so metaData 5 returns the side rect at
		// index 0.
		return _sideTextures.Length > metaData ? _sideTextures[metaData] : _sideTextures[0];
	}

	public override List<ItemStack> GetSubBlocks()
	{
		List<ItemStack> items = new List<ItemStack>();
		items.Add(new ItemStack(Id, 1, 0));
		items.Add(new ItemStack(Id, 1, 1));
		items.Add(new ItemStack(Id, 1, 2));
		return items;
	}

	public override string GetName(byte metaData = 0)
	{
		return SandstoneTypes.Length > metaData ? SandstoneTypes[metaData] : SandstoneTypes[0];
	}

	public override string GetDisplayName(byte metaData = 0)
	{
		return GetName(metaData);
	}
}
