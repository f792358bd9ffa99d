/*
 * StoneBlock variant that always drops exactly one ObsidianId block, replacing the base drop id
 * and count.
 */
using UnityEngine;

internal class ObsidianBlock : StoneBlock
{
    public ObsidianBlock(byte id) : base(id)
    {
    }

    public override byte IdDropped(byte blockMetaData)
    {
        return (byte)BlockSet.ObsidianId;
    }

    public override int QuantityDropped()
    {
        return 1;
    }
}
