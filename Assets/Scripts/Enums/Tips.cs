/*
 * Eight tip identifiers, numbered 0 to 7 in the declared order.
 */
namespace Assets.Scripts.Enums
{
    public enum Tips
    {
        TTL1,
        TTL2,
        TTL3,
        TTL4,
        TTL5,
        TTL6,
        TTL7,
        TTL8,
    }
}
