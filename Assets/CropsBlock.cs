/*
 * Implements a growing crop whose height, offset and texture follow a growth stage kept in the
 * block metadata, 0 to 7. GetStateIndex turns metadata into an index into the Size, CenterOffset
 * and Textures tables, and subclasses can supply shorter tables. Random ticks drive growth in
 * UpdateTick, and the chance of growing rises with sustaining and fertile soil nearby, as computed
 * by GetGrowRate. Drops depend on the stage, placement depends on the block below, and the mesh
 * comes from GridBuilder.
 */
using UnityEngine;

public class CropsBlock : FlowerBlock
{
	private readonly Vector3[] _size = {
		new Vector3(0.9f, 0.15f, 0.9f), new Vector3(0.9f, 0.2f, 0.9f),
		new Vector3(0.9f, 0.4f, 0.9f),
		new Vector3(0.9f, 0.5f, 0.9f),
		new Vector3(0.9f, 0.7f, 0.9f),
		new Vector3(0.9f, 0.88f, 0.9f),
		new Vector3(0.9f, 0.90f, 0.9f),
		new Vector3(0.9f, 0.98f, 0.9f)
	};

	private readonly Vector3[] _centerOffset = {
		new Vector3(0.0f, -0.4375f, 0.0f), new Vector3(0.0f, -0.40f, 0.0f),
		new Vector3(0.0f, -0.3f, 0.0f),
		new Vector3(0.0f, -0.25f, 0.0f),
		new Vector3(0.0f, -0.15f, 0.0f),
		new Vector3(0.0f, -0.06f, 0.0f),
		new Vector3(0.0f, -0.05f, 0.0f),
		new Vector3(0.0f, -0.01f, 0.0f)
	};

	private readonly Rect[] _textures = new Rect[8];

	public CropsBlock(byte id) :
		base(id)
	{
		NeedsRandomTicks = true;
		Transparent = true;
	}

	protected virtual Vector3[] CenterOffset
	{
		get { return _centerOffset; }
	}

	protected virtual Vector3[] Size
	{
		get { return _size; }
	}

	protected virtual Rect[] Textures
	{
		get { return _textures; }
	}

	/// <summary>
	/// With an eight-entry texture table, metadata is the index itself, so it must stay within 0 to
	/// 7. Otherwise the eight values fold into four stages: 0–1 give 0, 2–3 give 1, 4–6 give 2, and
	/// 7 or more gives 3 (e.g. 5 &gt;&gt; 1 = 2).
	/// </summary>
	public virtual int GetStateIndex(byte metaData)
	{
		if (Textures.Length == 8)
			return metaData;

		// 001 – 000
		// 011 – 001
		// 101 – 010
		// 111 – 011
		return metaData >= 7 ? 3 : (metaData == 6 ? 2 : metaData >> 1);
	}

	/// <summary>
	/// Size and centre offset read the same stage index, so each stage's box and its offset stay
	/// paired.
	/// </summary>
	public override Vector3 GetSize(BlockData blockData)
	{
		return Size[GetStateIndex(blockData.Data)];
	}

	public override Vector3 GetCenterOffset(BlockData blockData)
	{
		return CenterOffset[GetStateIndex(blockData.Data)];
	}

	/// <summary>
	/// We just need to overwrite the default vertices, because all other faces are null.
	/// </summary>
	/// <returns>MCVertices.</returns>
	protected override Vector3[][] InitVertices()
	{
		return GridBuilder.Vertices;
	}

    public override void SetFaces(params byte[] tc)
    {
        base.SetFaces(tc);

        // Textures is virtual, so for a subclass this fills the subclass's table with cells (8 +
        // i, 5) before the subclass's own SetFaces may overwrite them.
        for (var i = 0; i < Textures.Length; i++)
        {
            Textures[i] = ConvertCoords(Atlas, (short)(8 + i), 5, 1, 1);
        }
    }

	/// <summary>
	/// Face and direction are ignored; every face shows the texture of the current stage.
	/// </summary>
	public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
	{
		return Textures[GetStateIndex(metaData)];
	}

	public override System.Collections.Generic.List<ItemStack> GetDropBlocks(byte blockMetaData)
	{
		var dropList = new System.Collections.Generic.List<ItemStack>
        {
            new ItemStack(IdDropped(blockMetaData), 1, 0)
        };

        // Two times in three, a mature crop also drops a second stack of 1 or 2 items with id 185,
        // the same id IdDropped returns before maturity.
        if (blockMetaData == 7 && Random.Range(0, 3) > 0) dropList.Add(new ItemStack((185), (byte) Random.Range(1, 3), 0));

		return dropList;
	}

	public override byte IdDropped(byte blockMetaData)
	{
		return blockMetaData == 7 ? (byte) 186 : (byte) 185;
	}

	public override bool CanBePlaced(Map map, CardinalDirections side, Vector3i hitPosition)
	{
		var block = map.GetBlock(hitPosition);
		// Placement needs the top face of a block whose id is 60, the id
		// CanThisPlantGrowOnThisBlockId also accepts.
		return base.CanBePlaced(map, side, hitPosition) && side == CardinalDirections.Top && block.Id == 60;
	}

	public override void UpdateTick(Map map, Vector3i pos)
	{
		// The effective light is the largest of 0, sky light shifted by the current sun offset,
		// and block light.
		var light = Mathf.Max(0, map.GetBlockData(pos).SkyLight + SunLightController.CurrentLightLevelOffset,
							  map.GetBlockData(pos).BlockLight);

		// Below light 9 nothing happens, and otherwise only one tick in 25 reaches the growth
		// roll.
		if (light < 9 || Random.Range(0, 25) != 0)
			return;

		var data = map.GetBlockData(pos);
		var metaData = data.Data;

		if (metaData < 7)
		{
			var growRate = GetGrowRate(map, pos);

			// A higher growRate narrows the roll. At 1 the roll is Random.Range(0, 26), a 1 in 26
			// chance. At 5 it is (int)(25 / 5) + 1 = 6, a 1 in 6 chance.
			if (Random.Range(0, (int)(25.0f / growRate) + 1) == 0)
			{
				data.SetData((byte)(metaData + 1));
				map.SetBlockAndRecompute(data, pos, false);
			}
		}
	}

	/// <summary>
	/// Starts at 1 and adds a bonus for each of the nine cells under the crop and its eight
	/// neighbours: 1 for soil that sustains this plant, or 3 if that soil is also fertile, with the
	/// bonus quartered for the eight outer cells. With all nine cells fertile the rate is 1 + 3 + 8
	/// × 0.75 = 10.
	/// </summary>
	private float GetGrowRate(Map map, Vector3i pos)
	{
		var growRate = 1.0f;

		var north = map.GetBlockData(pos.x, pos.y, pos.z - 1).Id;
		var south = map.GetBlockData(pos.x, pos.y, pos.z + 1).Id;
		var west = map.GetBlockData(pos.x - 1, pos.y, pos.z).Id;
		var east = map.GetBlockData(pos.x + 1, pos.y, pos.z).Id;
		var ne = map.GetBlockData(pos.x - 1, pos.y, pos.z - 1).Id;
		var se = map.GetBlockData(pos.x + 1, pos.y, pos.z - 1).Id;
		var nw = map.GetBlockData(pos.x + 1, pos.y, pos.z + 1).Id;
		var sw = map.GetBlockData(pos.x - 1, pos.y, pos.z + 1).Id;

		// diagonalAdjacency holds the x neighbours and straightAdjacency the z neighbours. The
		// four corner cells feed diagonal.
		var diagonalAdjacency = west == Id || east == Id;
		var straightAdjacency = north == Id || south == Id;
		var diagonal = (ne == Id) || (se == Id) || (nw == Id) || (sw == Id);

		// The loop variable named y walks x coordinates, and the soil row is always one below the
		// crop.
		for (var y = (pos.x - 1); y <= (pos.x + 1); ++y)
		{
			for (var z = (pos.z - 1); z <= (pos.z + 1); ++z)
			{
				var block = map.GetBlockData(y, pos.y - 1, z).Id;

				var soilTypeBonus = 0.0f;
				var soilBlock = global::BlockSet.Instance[block];
				if (soilBlock != null
					&& soilBlock.CanSustainPlant(map, y, pos.y - 1, z, CardinalDirections.Top, this)
				)
				{
					soilTypeBonus = 1.0f;
					if (soilBlock.IsFertile(map, y, pos.y - 1, z))
					{
						soilTypeBonus = 3.0f;
					}
				}

				if (y != pos.x || z != pos.z)
				{
					soilTypeBonus /= 4.0f;
				}

				growRate += soilTypeBonus;
			}
		}

		// The rate halves when a crop of the same id sits on a corner, or on both an x side and a
		// z side, e.g. 10 drops to 5.
		if (diagonal || (diagonalAdjacency && straightAdjacency))
		{
			growRate /= 2f;
		}

		return growRate;
	}

	public override bool CanThisPlantGrowOnThisBlockId(byte id)
	{
		return id == 60; // block id for farm dirt
	}

	public override bool Build(Vector3i localPos, Vector3i worldPos, Map map, MeshData mesh, bool onlyLight, BlockData blockData, global::Block block, CubeFace? onlyFace = null)
	{
		// blockData.Block is cast to CrossBlock, so the cast throws for a block that does not
		// derive from it.
		return GridBuilder.BuildGrid(localPos, worldPos, map, mesh, onlyLight, blockData, (CrossBlock)blockData.Block);
	}
}
