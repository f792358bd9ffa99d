/*
 * Uses the same -1 and 1 as Direction for reverse and forward, and DoNotDisable is 0, the default.
 */
namespace AnimationOrTween
{
    /// <summary>
    /// What to do with the tweened object after it has finished animating?
    /// </summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
