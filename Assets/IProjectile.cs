/// <summary>
/// Sets a projectile's heading from a direction, a speed and an accuracy.
/// </summary>
public interface IProjectile
{
    void SetThrowableHeading(float x, float y, float z, float speed, float accuracy);
}
