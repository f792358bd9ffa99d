/*
 * DoNothing is 0, so an unset value leaves a disabled object alone.
 */
namespace AnimationOrTween
{
    /// <summary>
    /// What to do if the tweened object is currently disabled?
    /// </summary>
    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay,
    }
}
