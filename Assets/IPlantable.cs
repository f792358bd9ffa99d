/// <summary>
/// Reports a plant's type and id at a map position given by x, y and z.
/// </summary>
public interface IPlantable
{
    EnumPlantType GetPlantType(Map map, int x, int y, int z);
    int GetPlantId(Map map, int x, int y, int z);
}
