/*
 * A torch block sits on top of a block or against its side and keeps its attachment direction in
 * the block data byte. GetMetaData turns the given side into that byte. The offset methods shift
 * the model and cursor toward the supporting wall. OnNeighborBlockChange harvests and breaks the
 * torch when its support is gone, and GenerateParticle emits flame particles at the tip.
 * OnBlockAdded registers the torch with its chunk as a block that needs particles, which matches
 * NeedGenerateParticles set in the constructor.
 */
using UnityEngine;

/// <summary>
/// Торч - источник света.
/// </summary>
internal class TorchBlock : CrossBlock
{
    #region Constants and Fields

    /// <summary>
    /// Размер торча(ширина,высота,длина).
    /// </summary>
    private static readonly Vector3 Size = new Vector3(0.35f, 0.7f, 0.35f);

    #endregion

    #region Constructors and Destructors

    public TorchBlock(byte id) : base(id, BlockMaterial.Torch)
    {
        NeedGenerateParticles = true;
    }

    #endregion

    #region Public Methods

    public override Vector3 GetSize(BlockData blockData)
    {
        return Size;
    }

    /// <summary>
    /// The model is lowered by 0.15 and, for wall torches, moved 0.25 in the stored direction, so
    /// North gives +0.25 on z. Any unknown data value gives no offset at all.
    /// </summary>
    public override Vector3 GetCenterOffset(BlockData blockData)
    {
        switch (blockData.Data)
        {
            case (byte)CardinalDirections.Top:
                return new Vector3(0, -0.15f, 0);
            case (byte)CardinalDirections.South:
                return new Vector3(0, -0.15f, -0.25f);
            case (byte)CardinalDirections.North:
                return new Vector3(0, -0.15f, 0.25f);
            case (byte)CardinalDirections.East:
                return new Vector3(0.25f, -0.15f, 0);
            case (byte)CardinalDirections.West:
                return new Vector3(-0.25f, -0.15f, 0);
            default:
                return Vector3.zero;
        }
    }

    /// <summary>
    /// The same as GetCenterOffset, but the horizontal shift is 0.3, so the cursor sits a little
    /// further toward the wall than the model.
    /// </summary>
    public override Vector3 GetCursorCenterOffset(BlockData blockData)
    {
        switch (blockData.Data)
        {
            case (byte)CardinalDirections.Top:
                return new Vector3(0, -0.15f, 0);
            case (byte)CardinalDirections.South:
                return new Vector3(0, -0.15f, -0.3f);
            case (byte)CardinalDirections.North:
                return new Vector3(0, -0.15f, 0.3f);
            case (byte)CardinalDirections.East:
                return new Vector3(0.3f, -0.15f, 0);
            case (byte)CardinalDirections.West:
                return new Vector3(-0.3f, -0.15f, 0);
            default:
                return Vector3.zero;
        }
    }

    /// <summary>
    /// Placement is rejected against transparent, leaf or plant blocks or block id 44, and on the
    /// bottom face; the base rules must also pass.
    /// </summary>
    public override bool CanBePlaced(Map map, CardinalDirections side, Vector3i hitPosition)
    {
        var block = map.GetBlock(hitPosition);
        var canBePlaced =
            !(block.Transparent || block.Material == BlockMaterial.Leaves || block.Material == BlockMaterial.Plants ||
              block.Id == 44);
        return canBePlaced && side != CardinalDirections.Bottom && base.CanBePlaced(map, side, hitPosition);
    }

    public override bool IsPlacedRelativePlayer()
    {
        return false;
    }

    /// <summary>
    /// A wall torch looks one step in its stored direction, and a Top torch looks below. A null
    /// block there harvests and then breaks the torch, and data outside these five values leaves it
    /// in place.
    /// </summary>
    public override void OnNeighborBlockChange(Map map, Vector3i position)
    {
        var data = map.GetBlockData(position).Data;
        var destroy = false;
        switch (data)
        {
            case (byte)CardinalDirections.West:
                destroy = map.GetBlock(position + (Vector3i)CardinalDirections.West) == null;
                break;
            case (byte)CardinalDirections.East:
                destroy = map.GetBlock(position + (Vector3i)CardinalDirections.East) == null;
                break;
            case (byte)CardinalDirections.North:
                destroy = map.GetBlock(position + (Vector3i)CardinalDirections.North) == null;
                break;
            case (byte)CardinalDirections.South:
                destroy = map.GetBlock(position + (Vector3i)CardinalDirections.South) == null;
                break;
            case (byte)CardinalDirections.Top:
                destroy = map.GetBlock(position + Vector3i.Down) == null;
                break;
        }

        if (destroy)
        {
            HarvestBlock(map, position);
            BreakBlock(map, position);
        }
    }

    /// <summary>
    /// Stores the opposite of the given direction in DataLo: East and West swap, North and South
    /// swap, Top stays Top, and any other value, such as Bottom, gives 0. That stored direction is
    /// where OnNeighborBlockChange looks for support.
    /// </summary>
    public override BlockMetaData GetMetaData(CardinalDirections direction, Map map, Vector3i cursorPos)
    {
        var metaData = new BlockMetaData
        {
            DataLo =
                direction == CardinalDirections.East
                    ? (byte)CardinalDirections.West
                    : direction == CardinalDirections.West
                        ? (byte)CardinalDirections.East
                        : direction == CardinalDirections.South
                            ? (byte)CardinalDirections.North
                            : direction == CardinalDirections.North
                                ? (byte)CardinalDirections.South
                                : direction == CardinalDirections.Top ? (byte)CardinalDirections.Top : (byte)0,
        };

        return metaData;
    }

    /// <summary>
    /// Генерация частиц огня.
    /// </summary>
    /// <param name="map">Карта.</param>
    /// <param name="pos">Координаты блока.</param>
    public override void GenerateParticle(Map map, Vector3i pos)
    {
        // base.UpdateTick runs on every call. Random.Range(0, 50) on ints returns 0 to 49, so a
        // particle spawns on about one call in 50.
        base.UpdateTick(map, pos);
        if (Random.Range(0, 50) == 0)
        {
            var particlePosition = new Vector3();
            var posI = pos.x;
            var posJ = pos.y;
            var posT = pos.z;
            var dataHi = map.GetBlockData(posI, posJ, posT).Data;
            var i = posI;
            var j = posJ;
            var t = posT;
            // The particle sits 0.38 above the block origin and is shifted 0.19 in the stored
            // direction. For example, a West torch at (10,64,5) emits at (9.81, 64.38, 5); Top and
            // unknown data get no shift.
            if (dataHi == (byte)CardinalDirections.West)
            {
                particlePosition.Set(i - 0.19f, j + 0.38f, t);
            }
            else if (dataHi == (byte)CardinalDirections.East)
            {
                particlePosition.Set(i + 0.19f, j + 0.38f, t);
            }
            else if (dataHi == (byte)CardinalDirections.South)
            {
                particlePosition.Set(i, j + 0.38f, t - 0.19f);
            }
            else if (dataHi == (byte)CardinalDirections.North)
            {
                particlePosition.Set(i, j + 0.38f, t + 0.19f);
            }
            else
            {
                particlePosition.Set(posI, j + 0.38f, posT);
            }

            ParticleGenerator.Instance.GenerateParticle(
                ParticleGenerator.Instance.TorchParticle, map, particlePosition);
        }
    }

    public override void OnBlockAdded(Map map, int x, int y, int z)
    {
        base.OnBlockAdded(map, x, y, z);
        // The chunk is found from x and z only, and the torch is registered there so the chunk
        // drives its particle updates.
        var chunkPosition = Chunk.ToChunkPosition(x, z);
        var chunk = map.GetChunk(chunkPosition);
        chunk.OnAddNeedParticlesBlock(new InteractableItem(this, new Vector3i(x, y, z)));
    }

    #endregion
}
