/*
 * Armor item whose stats come from its material, looked up per piece: the piece's enum value
 * indexes the material's damage-reduction array and its durability indexer, so Helmet through
 * Boots map to positions 0 through 3.
 */
using System;

using UnityEngine;

public class ItemArmor : Item
{
    public static byte[] MaxDamageArray = { 11, 16, 15, 13 };

    public ItemArmor(byte id, ArmorType armorType, ArmorMaterial armorMaterial)
        : base(id)
    {
        Type = armorType;
        Material = armorMaterial;
        // Armor never stacks.
        MaxStackSize = 1;
        DamageReduceAmount = armorMaterial.DamageReductionAmountArray[(byte)armorType];
        MaxDurability = armorMaterial[armorType];
    }

    public byte DamageReduceAmount { get; private set; }

    public ArmorMaterial Material { get; private set; }

    public ArmorType Type { get; private set; }

    /// <summary>
    /// The byte values are used as array indices, so they must stay 0 to 3 in this order.
    /// </summary>
    public enum ArmorType : byte
    {
        /// <summary>
        ///   Helmet type
        /// </summary>
        Helmet = 0,

        /// <summary>
        ///   ChestPlate type
        /// </summary>
        ChestPlate = 1,

        /// <summary>
        ///   Leggins type
        /// </summary>
        Leggins = 2,

        /// <summary>
        ///   Boots type
        /// </summary>
        Boots = 3
    }
}
