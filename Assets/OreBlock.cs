/*
 * Rock-material ore whose drop depends on its own Id: 16 drops 153, DiamondOreId drops 154, and
 * 15, GoldOreId and any other id drop themselves. LapisLazuliOreId drops 4 to 8 items, every other
 * ore 1.
 */
using Assets.Scripts.Enums;
using UnityEngine;

internal class OreBlock : Block
{
    public OreBlock(byte id) : base(id, BlockMaterial.Rock)
    {
    }

    public override byte IdDropped(byte blockMetaData)
    {
        switch (Id)
        {
            case 16:
                return 153;
            case 15:
                return 15;
            case (byte)BlockSet.DiamondOreId:
                return 154;
            case (byte)BlockSet.GoldOreId:
                return (byte)BlockSet.GoldOreId;
            default:
                return Id;
        }
    }

    public override int QuantityDropped()
    {
        return Id == (byte)BlockSet.LapisLazuliOreId ? 4 + Random.Range(0, 5) : 1;
    }
}
