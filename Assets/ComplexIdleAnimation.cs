/*
 * An animation in three clips named after it: NameStart leads in, Name plays, NameEnd leads out
 * (for "Eat": EatStart, Eat, EatEnd, the step at which EntityAiEatGrass eats the grass).
 */
using System.Collections.Generic;

public class ComplexIdleAnimation : IAnimation
{
    private readonly string _name;

    public ComplexIdleAnimation(string name)
    {
        _name = name;
    }

    public IEnumerable<string> GetAnimation()
    {
        yield return _name + "Start";
        yield return _name;
        yield return _name + "End";
    }
}
