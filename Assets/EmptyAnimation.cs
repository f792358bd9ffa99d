/*
 * No clips at all, for an entity that has no animation of a kind: playing it takes no time.
 */
using System.Collections.Generic;

public class EmptyAnimation : IAnimation
{
    public IEnumerable<string> GetAnimation()
    {
        yield break;
    }
}
