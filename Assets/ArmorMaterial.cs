using System;
using static Assets.Scripts.Enums.LangResources;
using UnityEngine;

/// <summary>
/// Материал брони.
/// </summary>
public class ArmorMaterial
{
    #region Constants and Fields

    /// <summary>
    /// Кожаный бронекомплект.
    /// </summary>
    public static ArmorMaterial Leather = new ArmorMaterial(5, new byte[] { 1, 3, 2, 1 }, 15, ArmorMaterialType.Leather);

    /// <summary>
    /// Кольчужный бронекомплект.
    /// </summary>
    public static ArmorMaterial Chain = new ArmorMaterial(15, new byte[] { 2, 5, 4, 1 }, 12, ArmorMaterialType.Chain);

    /// <summary>
    /// Железный бронекомплект.
    /// </summary>
    public static ArmorMaterial Iron = new ArmorMaterial(15, new byte[] { 2, 6, 5, 2 }, 9, ArmorMaterialType.Iron);

    /// <summary>
    /// Золотой бронекомплект.
    /// </summary>
    public static ArmorMaterial Gold = new ArmorMaterial(7, new byte[] { 2, 5, 3, 1 }, 25, ArmorMaterialType.Gold);

    /// <summary>
    /// Алмазный бронекомплект.
    /// </summary>
    public static ArmorMaterial Diamond = new ArmorMaterial(33, new byte[] { 3, 8, 6, 3 }, 10, ArmorMaterialType.Diamond);

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="ArmorMaterial"/>.
    /// </summary>
    /// <param name="maxDamageFactor">
    /// Множитель максимального урона.
    /// </param>
    /// <param name="damageReductionAmountArray">
    /// Количество урона, уменьшенное одной частью брони.
    /// </param>
    /// <param name="enchantability">
    /// Зачаровываемость вещи одного типа.
    /// </param>
    /// <param name="type">
    /// Тип брони.
    /// </param>
    private ArmorMaterial(
        short maxDamageFactor, byte[] damageReductionAmountArray, int enchantability, ArmorMaterialType type)
    {
        MaxDamageFactor = maxDamageFactor;
        DamageReductionAmountArray = damageReductionAmountArray;
        Enchantability = enchantability;
        Type = type;
    }

    #endregion

    #region Enums

    /// <summary>
    /// Тип ArmorMaterial.
    /// </summary>
    public enum ArmorMaterialType : byte
    {
        /// <summary>
        /// Кожаный комплект.
        /// </summary>
        Leather, 

        /// <summary>
        /// Кольчужный комплект.
        /// </summary>
        Chain, 

        /// <summary>
        /// Железный комплект.
        /// </summary>
        Iron, 

        /// <summary>
        /// Золотой комплект.
        /// </summary>
        Gold, 

        /// <summary>
        /// Алмазный комплект.
        /// </summary>
        Diamond
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Множитель максимального урона.
    /// </summary>
    public short MaxDamageFactor { get; private set; }

    /// <summary>
    /// Массив урона, уменьшенного определенный частью комплекта.
    /// </summary>
    public byte[] DamageReductionAmountArray { get; private set; }

    /// <summary>
    /// Показатель зачаровываемости комплекта одного типа(шлем,нагрудник,...).
    /// </summary>
    public int Enchantability { get; private set; }

    /// <summary>
    /// Тип комплекта брони(кожаный, железный,...).
    /// </summary>
    public ArmorMaterialType Type { get; private set; }

    /// <summary>
    /// Возвращает урон, уменьшенный определенной частью комплекта.
    /// </summary>
    /// <param name="armorType">Тип брони(шлем, нагрудник,...).</param>
    /// <returns>Количество урона.</returns>
    public short
        this[ItemArmor.ArmorType armorType]
    {
        get
        {
            return
                (short)
                (ItemArmor.MaxDamageArray[(byte)armorType] * this.MaxDamageFactor);
        }
    }

    #endregion
}
