/*
 * Stone brick block with four variants selected by metadata. Each variant has one texture on every
 * face and one localized name, and metadata past the end of either table uses variant 0. SetFaces
 * ignores its arguments, fills the textures from fixed atlas cells, and must run before GetFace,
 * which otherwise returns default rects.
 */
using System.Collections.Generic;
using UnityEngine;
using Blocks = Assets.Scripts.Enums.LangResources.Blocks;

public class StoneBrickBlock : Block
{
	private static string[] BlockTypes = { Blocks.StoneBrick, Blocks.MossyStoneBrick, Blocks.CrackedStoneBrick, Blocks.ChiseledStoneBrick };
	private readonly Rect[] _textures = new Rect[4];

	public StoneBrickBlock(byte id) : base(id, BlockMaterial.Rock)
	{
	}

	public override void SetFaces(params byte[] tc)
	{
		_textures[0] = ConvertCoords(Atlas, 6, 3);
		_textures[1] = ConvertCoords(Atlas, 4, 6);
		_textures[2] = ConvertCoords(Atlas, 5, 6);
		_textures[3] = ConvertCoords(Atlas, 5, 13);
	}

	/// <summary>
	/// Lists one stack per variant, metadata 0 through 3, matching the four entries in each table.
	/// </summary>
	public override List<ItemStack> GetSubBlocks()
	{
		List<ItemStack> items = new List<ItemStack>();
		items.Add(new ItemStack(Id, 1, 0));
		items.Add(new ItemStack(Id, 1, 1));
		items.Add(new ItemStack(Id, 1, 2));
		items.Add(new ItemStack(Id, 1, 3));
		return items;
	}

	public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
	{
		// Face and direction are ignored, so a variant looks the same on every side.
		return _textures.Length > metaData ? _textures[metaData] : _textures[0];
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
