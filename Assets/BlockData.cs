/*
 * One cell of the world in four bytes: the block id, its metadata, its light and its faces mask.
 * The default value is air (id 0) in darkness. Light packs two 0..15 levels into one byte, block
 * light in the high half and sky light in the low half, as the server sends it: 0x3E is block
 * light 3 and sky light 14. The shape and behaviour questions (size, transparency, tile entity)
 * are answered by the Block that BlockSet registers under the id; air has no Block, and id 0xFF
 * is the stub block that stands for cells whose chunk is not loaded.
 */
using UnityEngine;

public struct BlockData
{
    /// <summary>
    /// Set by every constructor: the block may have faces to build. ChunkletBuilder clears it when
    /// a build emits no face.
    /// </summary>
    private const byte MayHaveFacesMask = 1 << 6;

    private byte _id;
    private byte _data;
    private byte _light;

    /// <summary>
    /// Bit 6: the block may have faces; BlockFlags.ChangedMask: a neighbour changed since.
    /// </summary>
    public byte FacesMask;

    public BlockData(Block block, byte data)
        : this(block, data, 0)
    {
    }

    /// <summary>
    /// A null block (air) gives id 0; light is the packed byte, block light high, sky light low.
    /// </summary>
    public BlockData(Block block, byte data, byte light)
    {
        _id = block == null ? BlockSet.AirId : block.Id;
        _data = data;
        _light = light;
        FacesMask = MayHaveFacesMask;
    }

    public BlockData(byte id, byte data, byte skyLight, byte blockLight)
    {
        _id = id;
        _data = data;
        _light = (byte)(((blockLight & 0x0F) << 4) | (skyLight & 0x0F));
        FacesMask = MayHaveFacesMask;
    }

    public byte Id
    {
        get { return _id; }
    }

    public byte Data
    {
        get { return _data; }
    }

    public void SetData(byte data)
    {
        _data = data;
    }

    /// <summary>
    /// Null for air (and for any id that BlockSet does not know); the stub id gives the stub block.
    /// </summary>
    public Block Block
    {
        get { return BlockSet.Instance[_id]; }
    }

    /// <summary>
    /// (BlockLight &lt;&lt; 4) | SkyLight.
    /// </summary>
    public byte Light
    {
        get { return _light; }
        set { _light = value; }
    }

    public byte SkyLight
    {
        get { return (byte)(_light & 0x0F); }
        set { _light = (byte)((_light & 0xF0) | (value & 0x0F)); }
    }

    public byte BlockLight
    {
        get { return (byte)(_light >> 4); }
        set { _light = (byte)((_light & 0x0F) | ((value & 0x0F) << 4)); }
    }

    public bool IsEmpty
    {
        get { return _id == BlockSet.AirId; }
    }

    public bool IsStub
    {
        get { return _id == BlockSet.StubBlockId; }
    }

    /// <summary>
    /// Whether ChunkletBuilder builds the block: not air, and either it may have faces or a
    /// neighbour has changed since its last build.
    /// </summary>
    public bool IsBlockVisible
    {
        get { return _id != BlockSet.AirId && (FacesMask & (MayHaveFacesMask | BlockFlags.ChangedMask)) != 0; }
    }

    /// <summary>
    /// Light passes through: air, and every block whose Transparent flag is set (glass, water,
    /// plants, doors, the stub block).
    /// </summary>
    public bool IsTransparent
    {
        get
        {
            var block = Block;
            return block == null || block.Transparent;
        }
    }

    /// <summary>
    /// An opaque block that does not fill its cell, such as a half slab: light reaches it from the
    /// cells around it.
    /// </summary>
    public bool IsPartlyTransparent
    {
        get
        {
            var block = Block;
            return block != null && !block.Transparent && block.GetSize(this) != Vector3.one;
        }
    }

    /// <summary>
    /// A block whose hardness is -1, such as bedrock.
    /// </summary>
    public bool IsUndestroyable
    {
        get
        {
            var block = Block;
            return block != null && !block.CanBlockBreak();
        }
    }

    /// <summary>
    /// A block that a ray can strike and a tool can work on: neither air, nor the stub, nor a
    /// liquid. Undestroyable blocks count too; IsUndestroyable tells them apart.
    /// </summary>
    public bool IsDestroyable
    {
        get
        {
            var block = Block;
            return block != null && !IsStub && !block.Material.Liquid;
        }
    }

    /// <summary>
    /// Stops entities: every collidable block except liquids and the plants, grass, vines and
    /// torches that can be walked through. The stub block stops them too, so nothing falls into a
    /// chunk that is not loaded yet.
    /// </summary>
    public bool IsObstacle
    {
        get
        {
            var block = Block;
            if (block == null || !block.Collidable || !block.Material.Solid)
                return false;
            var material = block.Material;
            return material != BlockMaterial.Plants && material != BlockMaterial.Grass &&
                   material != BlockMaterial.Vine && material != BlockMaterial.Torch;
        }
    }

    public bool HasTileEntity
    {
        get
        {
            var block = Block;
            return block != null && block.HasTileEntity(_data);
        }
    }

    /// <summary>
    /// The collision size; a full cell for air.
    /// </summary>
    public Vector3 Size
    {
        get
        {
            var block = Block;
            return block != null ? block.GetSize(this) : Vector3.one;
        }
    }

    public Vector3 CenterOffset
    {
        get
        {
            var block = Block;
            return block != null ? block.GetCenterOffset(this) : Vector3.zero;
        }
    }

    public Vector3 CursorSize
    {
        get
        {
            var block = Block;
            return block != null ? block.GetCursorSize(this) : Vector3.one;
        }
    }

    public Vector3 CursorCenterOffset
    {
        get
        {
            var block = Block;
            return block != null ? block.GetCursorCenterOffset(this) : Vector3.zero;
        }
    }

    public override string ToString()
    {
        return string.Format("BlockData(id = {0}, data = {1}, sky = {2}, block = {3})", _id, _data, SkyLight, BlockLight);
    }
}
