/*
 * Keeps a separate name-to-object store for each managed thread ID. A value set on one thread is
 * only visible to later calls from that same thread.
 */
using System.Collections.Generic;
using System.Threading;
using JetBrains.Annotations;

public static class AppCache
{
    private static readonly Dictionary<int, Dictionary<string, object>> ThreadCache;

    static AppCache()
    {
        ThreadCache = new Dictionary<int, Dictionary<string, object>>();
    }

    [PublicAPI]
    public static T GetObject<T>([NotNull] string cachedObjectName) where T : class
    {
        var threadId = Thread.CurrentThread.ManagedThreadId;

        lock (ThreadCache)
        {
            if (!ThreadCache.ContainsKey(threadId))
            {
                return null;
            }

            // An unknown thread or name yields null. A stored object whose type is not T makes the
            // cast throw InvalidCastException.
            return ThreadCache[threadId].ContainsKey(cachedObjectName)
                ? (T)ThreadCache[threadId][cachedObjectName]
                : null;
        }
    }

    [PublicAPI]
    public static void SetObject([NotNull] string cachedObjectName, [CanBeNull] object cachedObject)
    {
        var threadId = Thread.CurrentThread.ManagedThreadId;

        lock (ThreadCache)
        {
            if (!ThreadCache.ContainsKey(threadId))
            {
                ThreadCache[threadId] = new Dictionary<string, object>();
            }

            // Storing null under a name makes GetObject return null, the same result as a missing
            // entry.
            ThreadCache[threadId][cachedObjectName] = cachedObject;
        }
    }

    [PublicAPI]
    public static void ClearCache()
    {
        var threadId = Thread.CurrentThread.ManagedThreadId;

        lock (ThreadCache)
        {
            if (ThreadCache.ContainsKey(threadId))
            {
                ThreadCache.Remove(threadId);
            }
        }
    }
}
