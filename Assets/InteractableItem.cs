/// <summary>
/// Ticks one block at a stored position, passing the static Map that every instance shares and that
/// must be set first.
/// </summary>
public struct InteractableItem
{
    public Block Block;
    public Vector3i Position;

    public static Map Map;
    
    public InteractableItem(Block block, Vector3i position)
    {
        Block = block;
        Position = position;
    }

    public void OnTick()
    { 
        Block.UpdateTick(Map, Position);
    }
}
