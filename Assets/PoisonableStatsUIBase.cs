/// <summary>
/// A stat row whose full and half sprite names can take -hl and -poisoned suffixes. Passing null
/// keeps the poisoned state from the previous call. For example, prefix eat, highlighted and
/// poisoned gives eat-full-hl-poisoned and eat-half-hl-poisoned, while empty sprites never take
/// suffixes.
/// </summary>
public class PoisonableStatsUIBase : StatsUIBase
{
    protected bool IsPoisoned;

    public void SetValue(int val, bool highLighted, bool? isPoisoned = null)
    {
        if(isPoisoned.HasValue)
        {
            IsPoisoned = isPoisoned.Value;
        }
        string fullName = SpritePrefix + "-full";
        string halfName = SpritePrefix + "-half";
        if(highLighted)
        {
            fullName += "-hl";
            halfName += "-hl";
        }
        if(IsPoisoned)
        {
            fullName += "-poisoned";
            halfName += "-poisoned";
        }
        SetValue(val, fullName, halfName, SpritePrefix + "-empty");
    }

    public void SetValue(int val, bool? poisoned) { SetValue(val, false, poisoned); }

    public void SetValue(int val, bool? isPoisoned, bool highLighted = false) { SetValue(val, highLighted, isPoisoned); }
}
