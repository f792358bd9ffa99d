/// <summary>
/// Рабочий стол.
/// </summary>
public class WorkbenchBlock : Block
{
    #region Constructors and Destructors

    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="WorkbenchBlock"/>.
    /// </summary>
    /// <param name="id">Id блока.</param>
    public WorkbenchBlock(byte id) : base(id, BlockMaterial.Wood)
    {
    }

    #endregion

    #region Public Methods

    public override bool OnBlockActivated(Map map, Vector3i position, byte metadata)
    {
        OnBlockClicked(Id, position, metadata);
        return Globals.GameType == GameType.Survival;
    }

    #endregion
}
