/*
 * Packs and unpacks block values. A TDL int holds the type in the low bits, data in bits 16 to 23
 * and light in bits 24 to 31. A position index holds y in bits 0 to 7, z in bits 8 to 11 and x
 * from bit 12 upward.
 */
using UnityEngine;

internal class TDLBlockParser
{
    private const int BlockLightOffset = 24;
    private const int BlockDataOffset = 16;

    public static byte ExtractType(int blockTdl)
    {
        // The byte cast keeps only the low 8 bits of the 16-bit mask.
        return (byte) (blockTdl & ushort.MaxValue);
    }

    public static byte ExtractLight(int blockTdl)
    {
        // The mask after the shift removes any sign bits the arithmetic shift copies in.
        return (byte) (blockTdl >> BlockLightOffset & byte.MaxValue);
    }

    public static byte ExtractData(int blockTdl)
    {
        return (byte) (blockTdl >> BlockDataOffset & byte.MaxValue);
    }

    public static Vector3i ExtractPosition(int blockId)
    {
        var x = blockId / 4096;
        var y = blockId % 4096 % 256;
        var z = blockId % 4096 / 256;
        return new Vector3i(x, y, z);
    }

    public static int PackTDL(byte blockType, byte blockData, byte blockLight = 0)
    {
        // For example, PackTDL(5, 2, 15) gives 5 + 131072 + 251658240 = 251789317.
        return (blockType & ushort.MaxValue) | (blockData << BlockDataOffset) | (blockLight << BlockLightOffset);
    }

    public static int PackPos(Vector3i localBlockPosition)
    {
        return (localBlockPosition.y + (localBlockPosition.z << 8) + (localBlockPosition.x << 12));
    }
}
