using UnityEngine;

internal class ObsidianBlock : StoneBlock
{
    public ObsidianBlock(byte id) : base(id)
    {
    }

    public override byte IdDropped(byte blockMetaData)
    {
        return (byte)EnumBlockIDs.Obsidian;
    }

    public override int QuantityDropped()
    {
        return 1;
    }
}
