/*
 * Hooks an object runs when it is taken from a pool or put back into one.
 */
namespace Assets.Scripts.Tools
{
    public interface IPoolable
    {
        void OnGetFromPool();

        void OnPutToPool();
    }
}
