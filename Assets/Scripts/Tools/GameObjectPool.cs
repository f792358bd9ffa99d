/*
 * Keeps copies of a prefab for reuse, as children of a parent object. Get hands out a kept copy,
 * or a new one made with NGUITools.AddChild when none is kept, and calls its OnGetFromPool; Put
 * calls OnPutToPool and keeps the copy while fewer than MaxCapacity are kept (0 keeps any number),
 * otherwise destroys it. Showing and hiding a copy is left to those two hooks. The pool starts with
 * initialCount copies, already put away. Count is the number kept; enumerating the pool gives the
 * copies handed out and not yet put back, and PutAll puts them all back. Main thread only.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Tools
{
    public class GameObjectPool<T> : IEnumerable<T> where T : Component, IPoolable
    {
        private readonly GameObject _prefab;
        private readonly GameObject _parent;
        private readonly Stack<T> _items = new Stack<T>();
        private readonly List<T> _inUse = new List<T>();

        public GameObjectPool(GameObject prefab, GameObject parent, int initialCount = 0, int maxCapacity = 0)
        {
            _prefab = prefab;
            _parent = parent;
            MaxCapacity = maxCapacity;
            for (int i = 0; i < initialCount; i++)
            {
                var item = Create();
                item.OnPutToPool();
                _items.Push(item);
            }
        }

        public int MaxCapacity { get; private set; }

        public int Count
        {
            get { return _items.Count; }
        }

        public T Get()
        {
            var item = _items.Count > 0 ? _items.Pop() : Create();
            _inUse.Add(item);
            item.OnGetFromPool();
            return item;
        }

        public void Put(T item)
        {
            _inUse.Remove(item);
            item.OnPutToPool();
            if (MaxCapacity == 0 || _items.Count < MaxCapacity)
                _items.Push(item);
            else
                Object.Destroy(item.gameObject);
        }

        public void PutAll()
        {
            foreach (var item in _inUse.ToArray())
                Put(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _inUse.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private T Create()
        {
            return NGUITools.AddChild(_parent, _prefab).GetComponent<T>();
        }
    }
}
