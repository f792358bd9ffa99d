/*
 * Marker attributes for test classes, test methods and setup and teardown hooks, plus one that
 * records the exception type a test expects.
 */
using System;

public class TestFixtureAttribute : Attribute
{

}

public class TestAttribute : Attribute
{

}

public class SetUpAttribute : Attribute
{

}

public class TearDownAttribute : Attribute
{

}

public class ExpectedException : Attribute
{
    public ExpectedException(Type exceptionType)
    {
        ExceptionType = exceptionType;
    }

    public Type ExceptionType { get; set;}
}
