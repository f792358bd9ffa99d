/*
 * Keeps objects of one class for reuse. Get hands out a kept object, or a new one when none is
 * kept, and calls its OnGetFromPool; Put calls OnPutToPool and keeps the object while fewer than
 * MaxCapacity are kept (0 keeps any number), otherwise lets it go. The pool starts with
 * initialCount new objects. Count is the number kept. It takes no lock: callers lock it.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Tools
{
    public class ObjectPool<T> where T : IPoolable, new()
    {
        private readonly Stack<T> _items = new Stack<T>();

        public ObjectPool(uint initialCount, uint maxCapacity)
        {
            MaxCapacity = maxCapacity;
            for (uint i = 0; i < initialCount; i++)
                _items.Push(new T());
        }

        public uint MaxCapacity { get; private set; }

        public int Count
        {
            get { return _items.Count; }
        }

        public T Get()
        {
            var item = _items.Count > 0 ? _items.Pop() : new T();
            item.OnGetFromPool();
            return item;
        }

        public void Put(T item)
        {
            item.OnPutToPool();
            if (MaxCapacity == 0 || _items.Count < MaxCapacity)
                _items.Push(item);
        }
    }
}
