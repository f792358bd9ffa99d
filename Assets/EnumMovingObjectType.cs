/// <summary>
/// Tells a tile from an entity, with Tile as the default value 0.
/// </summary>
public enum EnumMovingObjectType
{
    Tile,
    Entity
}
