/*
 * An idle animation made of one clip, played once by its name.
 */
using System.Collections.Generic;

public class SimpleIdleAnimation : IAnimation
{
    private readonly string _name;

    public SimpleIdleAnimation(string name)
    {
        _name = name;
    }

    public IEnumerable<string> GetAnimation()
    {
        yield return _name;
    }
}
