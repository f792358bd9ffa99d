/// <summary>
/// Creature category, from Monster at 0 to Ambient at 3.
/// </summary>
public enum CreatureType
{
	Monster,
	Creature,
	WaterCreature,
	Ambient
}
