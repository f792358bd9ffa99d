/// <summary>
///   Class for coal <see cref="Item" />
/// </summary>
public class ItemCoal : ItemRawMaterial
{
    public ItemCoal(byte id)
        : base(id)
    {
    }
}
