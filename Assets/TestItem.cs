/// <summary>
/// Holds one test's class and method names, display name, message, outcome and time; Success is
/// nullable, so it starts as null.
/// </summary>
public class TestItem
{
    public string ClassName;
    public string MethodName;
    public string Name;
    public string Message;
    public bool? Success;
    public float time;
}
