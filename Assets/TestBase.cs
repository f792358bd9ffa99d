/// <summary>
/// Base for test classes: SetUp creates one ScriptInstantiator on first use and keeps it, and
/// TearDown destroys every object it created during the test.
/// </summary>
public class TestBase
{
    protected ScriptInstantiator ScriptInstantiator { get; private set; }


    [SetUp]
    public virtual void SetUp()
    {
        if (ScriptInstantiator == null)
        {
            ScriptInstantiator = new ScriptInstantiator();
        }
    }

    [TearDown]
    public virtual void TearDown()
    {
        ScriptInstantiator.CleanUp();
    }
}
