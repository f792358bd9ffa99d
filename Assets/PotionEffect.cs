/*
 * One potion acting on a living entity for a number of ticks at a given strength. OnUpdate runs
 * once a tick: the potion's effect fires on the ticks Potion.IsReady picks, the remaining time
 * counts down, and false is returned once it has run out. Combining with a new dose of the same
 * potion keeps the stronger amplifier, or the longer time at an equal one. Milk cures every effect.
 */
public class PotionEffect
{
    private int _duration;
    private byte _amplifier;

    public PotionEffect(byte potionId, int durationTicks, byte amplifier)
    {
        PotionId = potionId;
        _duration = durationTicks;
        _amplifier = amplifier;
    }

    public byte PotionId { get; private set; }

    public void Combine(PotionEffect potionEffect)
    {
        if (potionEffect._amplifier > _amplifier)
        {
            _amplifier = potionEffect._amplifier;
            _duration = potionEffect._duration;
        }
        else if (potionEffect._amplifier == _amplifier && potionEffect._duration > _duration)
        {
            _duration = potionEffect._duration;
        }
    }

    public bool OnUpdate(LivingEntity livingEntity)
    {
        if (_duration > 0)
        {
            var potion = Potion.GetPotion(PotionId);
            if (potion.IsReady(_duration, _amplifier))
            {
                potion.PerformEffect(livingEntity, _amplifier);
            }
            _duration--;
        }
        return _duration > 0;
    }

    public bool IsCurativeItem(ItemStack itemStack)
    {
        return itemStack.ItemId == BlockSet.BucketMilkId;
    }
}
