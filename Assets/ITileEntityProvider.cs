/// <summary>
/// Implemented by types that create a new tile entity for a given map.
/// </summary>
public interface ITileEntityProvider
{
    TileEntity CreateNewTileEntity(Map map);
}
