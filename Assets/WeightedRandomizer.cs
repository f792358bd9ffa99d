/// <summary>
/// Pairs an item with its weight, a float here and an int in ProbabilityItemI.
/// </summary>
public struct ProbabilityItemF<T>
{
    public T Item;
    public float Probability;
}

public struct ProbabilityItemI<T>
{
    public T Item;
    public int Probability;
}
