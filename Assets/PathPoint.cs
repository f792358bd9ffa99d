/*
 * One block of a path that PathFinder found: the cell where the walker's feet are.
 */
public class PathPoint
{
    public PathPoint(int x, int y, int z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public int X { get; private set; }
    public int Y { get; private set; }
    public int Z { get; private set; }

    public override string ToString()
    {
        return string.Format("PathPoint({0}, {1}, {2})", X, Y, Z);
    }
}
