/// <summary>
/// Plant category, from Plains at 0 to Crop at 6.
/// </summary>
public enum EnumPlantType
{
	Plains,
	Desert,
	Beach,
	Cave,
	Water,
	Nether,
	Crop
}
