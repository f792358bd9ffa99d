/// <summary>
/// Spawnable animal kinds: Sheep at 0 and Cow at 1.
/// </summary>
public enum SpawnEntry
{
	Sheep,
	Cow
}
