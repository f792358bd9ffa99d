/*
 * Furnace block in two variants chosen by the constructor flag: the active one is marked to
 * generate particles and registers itself in its chunk's particle list when added.
 * UpdateFurnaceBlockState swaps a placed furnace between FurnaceId and FurnaceActiveId, keeping
 * its stored Data (its facing), adding or removing the particle entry, then writing the block with
 * recompute. Both variants drop the FurnaceId block and create a FurnaceTileEntity.
 */
using UnityEngine;

public class FurnaceBlock : DirectionalBlock, ITileEntityProvider
{
    #region Constructor

    private readonly bool _isActive;

    public FurnaceBlock(byte id, bool isActive) : base(id, BlockMaterial.Rock)
    {
        _isActive = isActive;
        BlockContainer = true;

        if (_isActive)
            NeedGenerateParticles = true;
    }

    #endregion

    public override bool CanBePlaced(Map map, CardinalDirections side, Vector3i hitPosition)
    {
        // Placement is refused when the clicked block is itself a furnace or when placing against
        // the bottom side.
        bool manualBurner = !(map.GetBlock(hitPosition) is FurnaceBlock);

        return base.CanBePlaced(map, side, hitPosition) && side != CardinalDirections.Bottom && manualBurner;
    }

    public override byte IdDropped(byte blockMetaData)
    {
        return BlockSet[(byte)BlockSet.FurnaceId].Id;
    }

    #region ITileEntityProvider

    public TileEntity CreateNewTileEntity(Map map)
    {
        FurnaceTileEntity furnaceTileEntity = new FurnaceTileEntity();
        return furnaceTileEntity;
    }

    #endregion

    public static void UpdateFurnaceBlockState(bool isBurning, Map map, int x, int y, int z)
    {
        // Builds the replacement block and copies the old block's Data into it, so the direction
        // GenerateParticle reads survives the swap.
        BlockData block = isBurning ? new BlockData((byte)BlockSet.FurnaceActiveId, 0, 1, 1) : new BlockData((byte)BlockSet.FurnaceId, 0, 1, 1);
        BlockData preb = map.GetBlockData(x, y, z);
        block.SetData(preb.Data);

        if (!isBurning)
        {
            var furnacePosition = new Vector3i(x, y, z);

            Chunk chunk = map.GetChunk(Chunk.ToChunkPosition(furnacePosition));

            int count = chunk.NeedParticlesBlockList.Count;

            // Linear search for this position's entry; the loop breaks right after removing, so
            // the shrinking list is never indexed again.
            for (var i = 0; i < count; i++)
            {
                var item = chunk.NeedParticlesBlockList[i];

                if (item.Position == furnacePosition)
                {
                    chunk.OnRemoveNeedParticlesBlock(item);
                    break;
                }
            }
        }
        else
        {
            // The active variant registers its particle entry before the block itself is written
            // below.
            BlockSet[(byte)BlockSet.FurnaceActiveId].OnBlockAdded(map, x, y, z);
        }

        map.SetBlockAndRecompute(block, new Vector3i(x, y, z), false);
    }

    public override bool OnBlockActivated(Map map, Vector3i position, byte metadata)
    {
        OnBlockClicked(Id, position, metadata);
        return Globals.GameType == GameType.Survival;
    }

    public override void GenerateParticle(Map map, Vector3i pos)
    {
        if (!_isActive) return;

        base.UpdateTick(map, pos);
        // Random.Range with ints excludes the upper bound, so about one call in ten spawns a
        // particle.
        if (UnityEngine.Random.Range(0, 10) == 0)
        {
            int x = pos.x, y = pos.y, z = pos.z;
            Vector3 position = new Vector3();
            int rotation = 0;

            var data = map.GetBlockData(x, y, z).Data;

            // The particle sits 0.16 below the block position and 0.45 toward the facing side;
            // e.g. a furnace at (10, 5, 3) facing East gives (10.45, 4.84, 3) with rotation 90.
            // Data matching no case leaves position at zero and rotation 0.
            float fX = x;
            float fY = y - 0.16f;
            float fZ = z;
            float offSet = 0.45f;

            switch (data)
            {
                case (byte)CardinalDirections.North:
                    position.Set(fX, fY, fZ - offSet);
                    rotation = 180;
                    break;
                case (byte)CardinalDirections.South:
                    position.Set(fX, fY, fZ + offSet);
                    break;
                case (byte)CardinalDirections.West:
                    position.Set(fX - offSet, fY, fZ);
                    rotation = 270;
                    break;
                case (byte)CardinalDirections.East:
                    position.Set(fX + offSet, fY, fZ);
                    rotation = 90;
                    break;
            }

            ParticleGenerator.Instance.GenerateParticle(ParticleGenerator.Instance.FurnaceParticle, map, position, rotation);
        }
    }

    public override void OnBlockAdded(Map map, int x, int y, int z)
    {
        // The inactive variant does nothing here, not even the base behaviour.
        if (_isActive)
        {
            base.OnBlockAdded(map, x, y, z);
            Vector2i chunkPos = Chunk.ToChunkPosition(x, z);
            Chunk c = map.GetChunk(chunkPos);

            c.OnAddNeedParticlesBlock(new InteractableItem(this, new Vector3i(x, y, z))); 
        }
    }
}
