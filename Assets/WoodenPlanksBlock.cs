/*
 * A plank block with four wood variants chosen by metadata 0 to 3, each with its own atlas texture
 * and localized name. Metadata outside that range falls back to index 0, and GetSubBlocks lists
 * one stack per variant in the same order.
 */
using System.Collections.Generic;
using static Assets.Scripts.Enums.LangResources;
using UnityEngine;

/// <summary>
/// Деревянные доски.
/// </summary>
internal class WoodenPlanksBlock : Block
{
    #region Static Fields

    /// <summary>
    /// Названия типов дерева.
    /// </summary>
    public static string[] PlanksTypes = new string[]
    { Blocks.WoodOakPlanks, Blocks.WoodSprucePlanks, Blocks.WoodBirchPlanks, Blocks.WoodJunglePlanks };

    /// <summary>
    /// Грани.
    /// </summary>
    private readonly Rect[] _textures = new Rect[4];

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="WoodenPlanksBlock"/>.
    /// </summary>
    /// <param name="id">Id блока.</param>
    public WoodenPlanksBlock(byte id) : base(id, BlockMaterial.Wood)
    {
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Установка текстур.
    /// </summary>
    /// <param name="tc">Текстуры.</param>
    public override void SetFaces(params byte[] tc)
    {
        // The atlas cells are fixed: variant 0 is (4,0), 1 is (6,12), 2 is (6,13) and 3 is (7,12).
        _textures[0] = ConvertCoords(Atlas, 4, 0); _textures[1] = ConvertCoords(Atlas, 6, 12);
        _textures[2] = ConvertCoords(Atlas, 6, 13); _textures[3] = ConvertCoords(Atlas, 7, 12);
    }

    public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
    {
        // Every face of a variant uses the same rect; metadata 4 or above, such as 5, returns
        // _textures[0].
        return _textures.Length > metaData ? _textures[metaData] : _textures[0];
    }

    /// <summary>
    /// Все разновидности блока.
    /// </summary>
    /// <returns>Список блоков.</returns>
    public override List<ItemStack> GetSubBlocks()
    {
        // Four stacks of count 1 with metadata 0 to 3, in the same order as _textures and
        // PlanksTypes.
        var blocks = new List<ItemStack> { new ItemStack(Id, 1, 0), new ItemStack(Id, 1, 1), new ItemStack(Id, 1, 2), new ItemStack(Id, 1, 3) };
        return blocks;
    }

    public override string GetName(byte metaData = 0)
    {
        // Metadata beyond the array returns the first name, just as GetFace falls back to the
        // first texture.
        return PlanksTypes.Length > metaData ? PlanksTypes[metaData] : PlanksTypes[0];
    }

    public override string GetDisplayName(byte metaData = 0)
    {
        return GetName(metaData);
    }

    #endregion
}
