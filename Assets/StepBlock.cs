/*
 * Half-slab block with seven material variants named from a localized table; breaking any variant
 * drops id 44. GetFace reads the variant from the low three metadata bits and borrows textures
 * from other registered blocks for variants 1 to 6.
 */
using UnityEngine;
using Blocks = Assets.Scripts.Enums.LangResources.Blocks;

public class StepBlock : HalfSlabBlock
{
	public static string[] BlockStepTypes = { Blocks.StoneBlock, Blocks.SandStone, Blocks.WoodOakPlanks, Blocks.CobbleStone, Blocks.BrickBlock, Blocks.StoneBrick, Blocks.NetherBrick };

	public StepBlock(byte id, bool isDoubleSlab) : base(id, isDoubleSlab, BlockMaterial.Rock)
	{
		Transparent = true;
	}

	public override byte IdDropped(byte blockMetaData)
	{
		return 44;
	}


	public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
	{
		// Bits 0 to 2 choose the variant, and bit 8 on a double slab makes every face use the top
		// texture. For example, metaData 9 on a double slab draws variant 1's top on all sides.
		int num = metaData & 7;
		if (IsDoubleSlab && (metaData & 8) != 0)
		{
			face = CubeFace.Top;
		}
		// Variant 0 uses its own top texture on top and bottom and its front texture on the sides.
		if (num == 0) return face == CubeFace.Top || face == CubeFace.Bottom ? base.GetFace(CubeFace.Top, dir, metaData) : base.GetFace(CubeFace.Front, dir, metaData);
		if (num == 1) return global::BlockSet.Instance[24].GetFace(face);
		if (num == 2) return global::BlockSet.Instance[5].GetFace(face);
		if (num == 3) return global::BlockSet.Instance[4].GetFace(face);
		if (num == 4) return global::BlockSet.Instance[45].GetFace(face);
		if (num == 5) return global::BlockSet.Instance[98].GetFace(face);
		if (num == 6) return global::BlockSet.Instance[112].GetFace(face);
		// The value 7 has no variant and falls back to the top texture.
		return base.GetFace(CubeFace.Top, dir, metaData);
	}

	public override System.Collections.Generic.List<ItemStack> GetSubBlocks()
	{
		System.Collections.Generic.List<ItemStack> list = new System.Collections.Generic.List<ItemStack>();
		list.Add(new ItemStack(Id, 1, 0));
		list.Add(new ItemStack(Id, 1, 1));
		list.Add(new ItemStack(Id, 1, 2));
		list.Add(new ItemStack(Id, 1, 3));
		list.Add(new ItemStack(Id, 1, 4));
		list.Add(new ItemStack(Id, 1, 5));
		list.Add(new ItemStack(Id, 1, 6));
		return list;
	}

	public override string GetName(byte metaData = 0)
	{
		// Out-of-range metadata names variant 0.
		if (metaData >= BlockStepTypes.Length) metaData = 0;
		return BlockStepTypes[metaData];
	}
	public override string GetDisplayName(byte metaData = 0)
	{
		// The display name adds the localized slab word after the variant name.
		return $"{GetName(metaData)} {Blocks.Slab}";
	}

	public override string GetFullSlabName(byte metaData)
	{
		return GetName(metaData);
	}
}
