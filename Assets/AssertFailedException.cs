/*
 * An exception carrying only a message, for a failed assertion in the test harness.
 */
using System;

public class AssertFailedException : Exception
{
    public AssertFailedException(string message) : base(message) { }
}
