/*
 * A mutable pair: unlike System.Tuple, First and Second can be replaced after construction, so
 * one instance can serve as a reusable cache slot (for example the last looked-up chunk position
 * and its chunk).
 */
namespace Assets.Scripts.Tools
{
    public class Tuple<T1, T2>
    {
        public Tuple(T1 first, T2 second)
        {
            First = first;
            Second = second;
        }

        public T1 First { get; set; }

        public T2 Second { get; set; }
    }
}
