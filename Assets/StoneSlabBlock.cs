/*
 * Slab block with seven material variants, single or double, that drops id 44 when broken.
 * Textures depend only on the low three metadata bits: variant 0 uses this block's own faces, and
 * variants 1 to 6 borrow faces from other registered blocks. Names come from SlabTypes, with
 * out-of-range metadata falling back to the first entry.
 */
using UnityEngine;
using Blocks = Assets.Scripts.Enums.LangResources.Blocks;

public class StoneSlabBlock : SlabBlock
{
	public static string[] SlabTypes = { Blocks.StoneBlock, Blocks.SandStone, Blocks.WoodenPlanks, Blocks.CobbleStone, Blocks.BrickBlock, Blocks.StoneBrick, Blocks.NetherBrick };

	public StoneSlabBlock(byte id, bool isDoubleSlab) : base(id, isDoubleSlab, BlockMaterial.Rock)
	{
	}

	public override byte IdDropped(byte blockMetaData)
	{
		return 44;
	}

	public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
	{
		switch (metaData & 7)
		{
			case 0:
				// Unlike the borrowed variants, variant 0 passes the face, direction and full
				// metadata on to the base.
				return base.GetFace(face, dir, metaData);
			case 1:
				return global::BlockSet.Instance[24].GetFace(face);
			case 2:
				return global::BlockSet.Instance[5].GetFace(face);
			case 3:
				return global::BlockSet.Instance[4].GetFace(face);
			case 4:
				return global::BlockSet.Instance[45].GetFace(face);
			case 5:
				return global::BlockSet.Instance[98].GetFace(face);
			case 6:
				return global::BlockSet.Instance[112].GetFace(face);
		}
		// The value 7 has no variant and falls back to this block's top texture.
		return base.GetFace(CubeFace.Top, dir, metaData);
	}

	public override System.Collections.Generic.List<ItemStack> GetSubBlocks()
	{
		System.Collections.Generic.List<ItemStack> list = new System.Collections.Generic.List<ItemStack>();
		// Only the single slab lists sub-blocks, one per SlabTypes entry; the double slab returns
		// an empty list.
		if (!IsDoubleSlab)
		{
			for (int i = 0; i < SlabTypes.Length; i++)
			{
				list.Add(new ItemStack(Id, 1, (short)i));
			}
		}
		return list;
	}
	 
	public override string GetFullSlabName(byte metaData)
	{
		// Out-of-range metadata maps to the first name, the same as in GetName.
		if (metaData >= SlabTypes.Length) metaData = 0;
		return SlabTypes[metaData];
	}

	public override string GetName(byte metaData = 0)
	{
		return SlabTypes.Length > metaData ? SlabTypes[metaData] : SlabTypes[0];
	}
	public override string GetDisplayName(byte metaData = 0)
	{
		return $"{GetName(metaData)} {Blocks.Slab}";
	}
}
