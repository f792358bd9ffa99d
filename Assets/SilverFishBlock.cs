/*
 * Stone-like block with six variants keyed by metadata. Each variant has one texture used on all
 * faces and one localized name, and metadata past the end of either table falls back to variant 0.
 * SetFaces ignores its arguments, fills the texture table from fixed atlas cells, and must run
 * before GetFace. Breaking the block drops id 0.
 */
using System.Collections.Generic;
using UnityEngine;
using Blocks = Assets.Scripts.Enums.LangResources.Blocks;

internal class SilverFishBlock : Block
{
	private static string[] BlockTypes = { Blocks.StoneMonsterEgg, Blocks.CobblestoneMonsterEgg, Blocks.StoneBrickMonsterEgg, Blocks.MossyStoneBrickMonsterEgg, Blocks.CrackedStoneBrickMonsterEgg, Blocks.ChiseledStoneBrickMonsterEgg };
	private readonly Rect[] _textures = new Rect[6];

	public SilverFishBlock(byte id)
		: base(id, BlockMaterial.Rock)
	{
	}

	public override void SetFaces(params byte[] tc)
	{
		_textures[0] = ConvertCoords(Atlas, 1, 0);
		_textures[1] = ConvertCoords(Atlas, 0, 1);
		_textures[2] = ConvertCoords(Atlas, 6, 3);
		_textures[3] = ConvertCoords(Atlas, 4, 6);
		_textures[4] = ConvertCoords(Atlas, 5, 6);
		_textures[5] = ConvertCoords(Atlas, 5, 13);
	}

	/// <summary>
	/// Lists one stack per variant, metadata 0 through 5, matching the six entries in the name and
	/// texture tables.
	/// </summary>
	public override List<ItemStack> GetSubBlocks()
	{
		List<ItemStack> items = new List<ItemStack>();
		items.Add(new ItemStack(Id, 1, 0));
		items.Add(new ItemStack(Id, 1, 1));
		items.Add(new ItemStack(Id, 1, 2));
		items.Add(new ItemStack(Id, 1, 3));
		items.Add(new ItemStack(Id, 1, 4));
		items.Add(new ItemStack(Id, 1, 5));
		return items;
	}

	public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
	{
		// Face and direction are ignored, so every face of a variant gets the same rect.
		return _textures.Length > metaData ? _textures[metaData] : _textures[0];
	}

	public override byte IdDropped(byte blockMetaData)
	{
		return 0;
	}

	public override string GetName(byte metaData = 0)
	{
		return BlockTypes.Length > metaData ? BlockTypes[metaData] : BlockTypes[0];
	}

	public override string GetDisplayName(byte metaData = 0)
	{
		return GetName(metaData);
	}
}
