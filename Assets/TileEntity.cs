/// <summary>
/// Base for block-attached entities with map, chunk and chunk-local coordinates. Subclasses supply
/// Id and may override UpdateEntity and CanUpdate. HasInventory tests for IInventory.
/// </summary>
public abstract class TileEntity
{
    public Map Map { get; set; }
    public int X { get; set; }
    public int Y { get; set; }
    public int Z { get; set; }

    public Chunk Chunk { get; set; }

    public abstract string Id { get; }

    public virtual void UpdateEntity()
    {

    }

    public virtual bool CanUpdate
    {
        get { return true; }
    }

    public bool HasInventory
    {
        get { return this is IInventory; }
    }

    public void Dispose()
    {
        Chunk.RemoveTileEntity(this);
    }
}
