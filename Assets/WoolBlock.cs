/*
 * A wool block with sixteen colour variants chosen by metadata 0 to 15. Each variant has its own
 * atlas rect computed in SetFaces and its own localized name, and metadata of 16 or more falls
 * back to variant 0. GetSubBlocks lists one stack per name in the order of WoolTypes.
 */
using System.Collections.Generic;
using static Assets.Scripts.Enums.LangResources;
using UnityEngine;

/// <summary>
/// Шерсть.
/// </summary>
internal class WoolBlock : Block
{
    #region Static Fields

    /// <summary>
    /// Грани.
    /// </summary>
    private readonly Rect[] _textures = new Rect[16];

    /// <summary>
    /// Названия типов шерсти.
    /// </summary>
    private static readonly string[] WoolTypes = new string[]
    {
        Blocks.Wool, Blocks.WoolBlack, Blocks.WoolGrey, Blocks.WoolRed,
        Blocks.WoolPink, Blocks.WoolGreen, Blocks.WoolLime,
        Blocks.WoolBrown, Blocks.WoolYellow, Blocks.WoolBlue,
        Blocks.WoolLightBlue, Blocks.WoolPurple, Blocks.WoolMagenta,
        Blocks.WoolCyan, Blocks.WoolOrange, Blocks.WoolLightGrey
    };

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="WoolBlock"/>.
    /// </summary>
    /// <param name="id">Id блока.</param>
    public WoolBlock(byte id) : base(id, BlockMaterial.Cloth)
    {
    }

    #endregion

    #region Public Methods

    public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
    {
        // Metadata of 16 or more returns _textures[0]; every face of a variant uses the same rect.
        return _textures.Length <= metaData ? _textures[0] : _textures[metaData];
    }

    /// <summary>
    /// Вычисляет текстуры всех разновидностей шерсти.
    /// </summary>
    /// <param name="tc">Текстуры.</param>
    public override void SetFaces(params byte[] tc)
    {
        // Variant 0 is at (0,4). Variants 1 to 15 alternate columns 1 and 2 and move down one row
        // every two: i=0 gives (1,7), i=1 gives (2,7), i=2 gives (1,8), and i=14 gives (1,14) for
        // variant 15.
        short x = 0, y = 7;
        _textures[0] = ConvertCoords(Atlas, 0, 4);
        for (var i = 0; i < _textures.Length - 1; i++)
        {
            x = (short)(1 + (i % 2));
            y = (short)(7 + (i / 2));
            _textures[i + 1] = ConvertCoords(Atlas, x, y);
        }
    }

    /// <summary>
    /// Все разновидности блока.
    /// </summary>
    /// <returns>Список блоков.</returns>
    public override List<ItemStack> GetSubBlocks()
    {
        var wools = new List<ItemStack>();
        // One stack of count 1 per name, with metadata 0 to 15 matching the index in WoolTypes and
        // _textures.
        for (short i = 0; i < WoolTypes.Length; i++)
        {
            wools.Add(new ItemStack(Id, 1, i));
        }

        return wools;
    }

    public override string GetName(byte metaData = 0)
    {
        // Metadata of 16 or more returns the first name.
        return WoolTypes.Length > metaData ? WoolTypes[metaData] : WoolTypes[0];
    }

    public override string GetDisplayName(byte metaData = 0)
    {
        return GetName(metaData);
    }

    #endregion
}
