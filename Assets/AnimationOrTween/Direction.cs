/*
 * Reverse and Forward are -1 and 1, the sign of playback, and Toggle is 0, the default.
 */
namespace AnimationOrTween
{
    /// <summary>
    /// Play animation backward, forward, or toggle.
    /// </summary>
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
}
