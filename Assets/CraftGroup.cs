/// <summary>
/// Crafting category stored as a byte; None is 4, not 0.
/// </summary>
public enum CraftGroup : byte
{
    Block = 0, 
    Tool = 1, 
    Armor = 2, 
    Item = 3,
    None = 4,
    Normal = 5,
    Other = 6,
    Weapon = 7
}
