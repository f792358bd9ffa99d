/*
 * Value record holding a block's position, chunk coordinates, type, and current and previous data
 * bytes.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public struct BlockInfo
{
    public short x, y, z;
    public short chunkX,
                 chunkZ;

    public byte blockType;

    public byte BlockData { get; set; }
    public byte PrevBlockData { get; set; }
}
