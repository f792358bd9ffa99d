/// <summary>
/// Implemented by mobs that can attack a living entity from range.
/// </summary>
public interface IRangedAttackMob
{
	void AttackEntityWithRangedAttack(LivingEntity livingEntity);
}
