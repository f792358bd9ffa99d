/*
 * Lets a type supply its animation as a sequence of strings.
 */
using System.Collections.Generic;

public interface IAnimation
{
    IEnumerable<string> GetAnimation();
}
