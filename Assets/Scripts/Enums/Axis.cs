/*
 * Axis selection: X, Y, or both together, with fixed values 0 to 2.
 */
namespace Assets.Scripts.Enums
{
    internal enum Axis
    {
        X = 0,
        Y = 1,
        X_AND_Y = 2,
    }
}
