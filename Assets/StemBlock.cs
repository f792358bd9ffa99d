/*
 * Stem plant that grows only on id 60. On random ticks it advances its metadata stage from 0 to 7,
 * and once at stage 7 it places a _fruitId block on one horizontal side. UpdateTick gates growth
 * on light and on two random rolls, the second scaled by GetGrowthRate, which rewards fertile soil
 * and penalizes crowding. GetState reports which side holds the fruit, FertilizeStem jumps several
 * stages at once, and drops scale with the stage.
 */
using System.Collections.Generic;
using UnityEngine;

public class StemBlock : FlowerBlock
{
	private readonly byte _fruitId;

	public StemBlock(byte id, byte fruitId) : base(id)
	{
		_fruitId = fruitId;
		NeedsRandomTicks = true;
		Transparent = true;
	}

	public override bool CanThisPlantGrowOnThisBlockId(byte id)
	{
		return id == 60;
	}

	public override void UpdateTick(Map map, Vector3i pos)
	{
		base.UpdateTick(map, pos);
		// Effective light is the sky light plus the global offset or the block light, whichever is
		// larger, floored at 0.
		int b = map.GetBlockData(pos).SkyLight + SunLightController.CurrentLightLevelOffset;
		int num = Mathf.Max(0, b, map.GetBlockData(pos).BlockLight);
		// Below light 9, or on 24 of every 25 rolls, the tick does nothing.
		if (num < 9 || Random.Range(0, 25) != 0)
		{
			return;
		}
		BlockData blockData = map.GetBlockData(pos);
		float growthRate = GetGrowthRate(map, pos);
		// With a growth rate of 1 this is Random.Range(0, 26), a one-in-26 chance; a rate of 5
		// gives Range(0, 6), a one-in-6 chance.
		if (Random.Range(0, (int)(25f / growthRate) + 1) != 0)
		{
			return;
		}
		int stage = map.GetBlockData(pos).Data;
		if (stage < 7)
		{
			blockData.SetData((byte)(stage + 1));
			map.SetBlockAndRecompute(blockData, pos, false);
		}
		else
		{
			// A fruit already on any of the four horizontal sides stops more fruit from appearing.
			if (map.GetBlockData(pos.x - 1, pos.y, pos.z).Id == _fruitId)
			{
				return;
			}
			if (map.GetBlockData(pos.x + 1, pos.y, pos.z).Id == _fruitId)
			{
				return;
			}
			if (map.GetBlockData(pos.x, pos.y, pos.z - 1).Id == _fruitId)
			{
				return;
			}
			if (map.GetBlockData(pos.x, pos.y, pos.z + 1).Id == _fruitId)
			{
				return;
			}
			// The random side maps as 0 to -x, 1 to +x, 2 to -z and 3 to +z.
			int side = Random.Range(0, 4);
			int x = pos.x;
			int z = pos.z;
			if (side == 0)
			{
				x = pos.x - 1;
			}
			if (side == 1)
			{
				x++;
			}
			if (side == 2)
			{
				z = pos.z - 1;
			}
			if (side == 3)
			{
				z++;
			}
			int groundId = map.GetBlockData(x, pos.y - 1, z).Id;
			bool flag = BlockSet[groundId] != null && BlockSet[groundId].CanSustainPlant(map, x, pos.y - 1, z, CardinalDirections.Top, this);
			// Fruit is placed only in a cell with id 0 whose ground can sustain this plant or has
			// id 2 or 3.
			if (map.GetBlockData(x, pos.y, z).Id == 0 && (flag || groundId == 3 || groundId == 2))
			{
				BlockData block = new BlockData(_fruitId, 0, 1, 1);
				map.SetBlockAndRecompute(block, new Vector3i(x, pos.y, z), true);
			}
		}
	}

	private float GetGrowthRate(Map map, Vector3i pos)
	{
		// The rate starts at 1 and adds fertility from the 3x3 ground below: 1 for ground that
		// sustains the plant, 3 if it is also fertile, and a quarter of that for the eight outer
		// cells. Fertile ground everywhere gives 1 + 3 + 8 × 0.75 = 10.
		float result = 1f;
		int id = map.GetBlockData(pos.x, pos.y, pos.z - 1).Id;
		int id2 = map.GetBlockData(pos.x, pos.y, pos.z + 1).Id;
		int id3 = map.GetBlockData(pos.x - 1, pos.y, pos.z).Id;
		int id4 = map.GetBlockData(pos.x + 1, pos.y, pos.z).Id;
		int id5 = map.GetBlockData(pos.x - 1, pos.y, pos.z - 1).Id;
		int id6 = map.GetBlockData(pos.x + 1, pos.y, pos.z - 1).Id;
		int id7 = map.GetBlockData(pos.x + 1, pos.y, pos.z + 1).Id;
		int id8 = map.GetBlockData(pos.x - 1, pos.y, pos.z + 1).Id;
		bool stemAlongX = id3 == Id || id4 == Id;
		bool stemAlongZ = id == Id || id2 == Id;
		bool diagonalStem = id5 == Id || id6 == Id || id7 == Id || id8 == Id;
		for (int i = pos.x - 1; i <= pos.x + 1; i++)
		{
			for (int j = pos.z - 1; j <= pos.z + 1; j++)
			{
				int id9 = map.GetBlockData(i, pos.y - 1, j).Id;
				float fertility = 0f;
				if (BlockSet[id9] != null && BlockSet[id9].CanSustainPlant(map, i, pos.y - 1, j, CardinalDirections.Top, this))
				{
					fertility = 1f;
					if (BlockSet[id9].IsFertile(map, i, pos.y - 1, j))
					{
						fertility = 3f;
					}
				}
				if (i != pos.x || j != pos.z)
				{
					fertility /= 4f;
				}
				result += fertility;
			}
		}
		// Crowding halves the rate, so 10 becomes 5 when a stem sits on a diagonal or stems lie
		// along both the x and z axes.
		if (diagonalStem || (stemAlongX && stemAlongZ))
		{
			result /= 2f;
		}
		return result;
	}

	public void FertilizeStem(Map map, Vector3i pos)
	{
		// Adds 2 to 4 stages and clamps at 7, so stage 5 plus 4 becomes 7.
		byte data = (byte)(map.GetBlockData(pos.x, pos.y, pos.z).Data + Random.Range(2, 5));
		if (data > 7)
		{
			data = 7;
		}
		BlockData blockData = new BlockData(this, data);
		map.SetBlockAndRecompute(blockData, pos, true);
	}

	public override List<ItemStack> GetDropBlocks(byte blockMetaData)
	{
		List<ItemStack> items = new List<ItemStack>();
		int num = 3;
		// Makes three rolls, each succeeding when Random.Range(0, 15) is at most the stage; at
		// stage 7 each roll has 8-in-15 odds.
		for (int i = 0; i < num; i++)
		{
			if (Random.Range(0, 15) <= blockMetaData)
			{
				// Each success adds ItemSet entry 235 when _fruitId is 86 and entry 236 otherwise.
				items.Add(new ItemStack(_fruitId == 86 ? ItemSet.Instance[235] : ItemSet.Instance[236]));
			}
		}
		return items;
	}

	public override bool CanBePlaced(Map map, CardinalDirections side, Vector3i hitPosition)
	{
		// Besides the base checks, the stem must be placed on the top face of a block with id 60.
		return base.CanBePlaced(map, side, hitPosition) && side == CardinalDirections.Top && map.GetBlock(hitPosition).Id == 60;
	}

	public int GetState(Map map, int x, int y, int z)
	{
		byte data = map.GetBlockData(x, y, z).Data;
		BlockData blockData = map.GetBlockData(x - 1, y, z);
		BlockData blockData2 = map.GetBlockData(x + 1, y, z);
		BlockData blockData3 = map.GetBlockData(x, y, z - 1);
		BlockData blockData4 = map.GetBlockData(x, y, z + 1);
		// Returns -1 below stage 7 or when no fruit is adjacent; otherwise returns 0 to 3 for
		// fruit at -x, +x, -z or +z, checked in that order.
		if (data < 7)
			return -1;
		if (blockData.Id == _fruitId)
			return 0;
		if (blockData2.Id == _fruitId)
			return 1;
		if (blockData3.Id == _fruitId)
			return 2;
		if (blockData4.Id == _fruitId)
			return 3;
		return -1;
	}

	public override bool Build(Vector3i localPos, Vector3i worldPos, Map map, MeshData mesh, bool onlyLight, BlockData blockData, Block block, CubeFace? onlyFace = null)
	{
		int state = GetState(map, worldPos.x, worldPos.y, worldPos.z);
		if (state == -1)
		{
			return base.Build(localPos, worldPos, map, mesh, onlyLight, blockData, block, onlyFace);
		}
		return base.Build(localPos, worldPos, map, mesh, onlyLight, blockData, block, onlyFace);
	}
}
