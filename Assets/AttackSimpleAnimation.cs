/*
 * The single "Attack" clip of a mob's model.
 */
using System.Collections.Generic;

public class AttackSimpleAnimation : IAnimation
{
    private const string AttackClip = "Attack";

    public IEnumerable<string> GetAnimation()
    {
        yield return AttackClip;
    }
}
