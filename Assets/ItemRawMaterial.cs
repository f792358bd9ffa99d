/// <summary>
///   Item which can be used as crafting material
/// </summary>
public class ItemRawMaterial : Item
{
    public ItemRawMaterial(byte id) : base(id)
    {
    }
}
