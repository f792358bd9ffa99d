/*
 * Application exception that carries only a message, passed straight to its base.
 */
using System;

public class IllegalActionException : ApplicationException
{
    public IllegalActionException(string s): base(s) { }
}
