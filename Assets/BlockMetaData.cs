/// <summary>
/// Представляет метаданные для блока.
/// </summary>
public struct BlockMetaData
{
    /// <summary>
    /// Инициализирует новый экземпляр класса, используя указанные значения
    /// метаданных.
    /// </summary>
    /// <param name="dataLo">
    /// Первая часть метаданных (4 бита).
    /// </param>
    /// <param name="dataHi">
    /// Вторая часть метаданных (4 бита).
    /// </param>
    public BlockMetaData(byte dataLo = 0, byte dataHi = 0, Vector3i direction = default(Vector3i))
        : this()
    {
        this.DataLo = dataLo;
        this.DataHi = dataHi;
        this.Direction = direction;
    }

    #region Public Properties

    /// <summary>
    /// Возвращает первую часть метаданных.
    /// </summary>
    public byte DataLo { get; set; }

    /// <summary>
    /// Возвращает вторую часть метаданных.
    /// </summary>
    public byte DataHi { get; set; }

    public Vector3i Direction { get; set; }

    #endregion
}
