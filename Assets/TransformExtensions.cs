/*
 * Depth-first searches of a transform hierarchy by name or tag, plus collecting matches or
 * components, changing layers and removing components. The single-match finders return the first
 * hit in pre-order, testing each child before descending into it. The collecting finders pass one
 * list to a private worker that appends matches from every level. The starting transform itself is
 * never tested or included, except by ChangeLayersRecursively, which also sets its layer.
 * DestroyComponentRecursively relies on GetComponentsInChildrenRecursively to find what it
 * removes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TransformExtensions
{
    public static Transform FindChildRecursively(this Transform parent, string name)
    {
        if (parent == null)
        {
            throw new ArgumentNullException("parent");
        }

        // Each child is compared before its subtree is searched, so a direct child beats a deeper
        // match with the same name, and among siblings the lower index wins.
        for(int i=0;i<parent.childCount;i++)
        {
            if (parent.GetChild(i).name == name)
            {
                return parent.GetChild(i);
            }

            Transform trans = FindChildRecursively(parent.GetChild(i), name);

            if (trans != null)
            {
                return trans;
            }
        }

        // Reached when no descendant matches, including when parent has no children.
        return null;
    }

    public static Transform FindChildTagRecursively(this Transform parent, string tag)
    {
        if (parent == null)
        {
            throw new ArgumentNullException("parent");
        }

        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).CompareTag(tag))
            {
                return parent.GetChild(i);
            }

            Transform trans = FindChildTagRecursively(parent.GetChild(i), tag);

            if (trans != null)
            {
                return trans;
            }
        }

        return null;
    }



    /// <summary>
    /// Returns every descendant with the name in pre-order, or an empty array when none match.
    /// </summary>
    public static Transform[] FindChildsRecursively(this Transform parent, string name)
    {
        if (parent == null)
        {
            throw new ArgumentNullException("parent");
        }

        List<Transform> result = new List<Transform>();

        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).name == name)
            {
                result.Add(parent.GetChild(i));
            }
            
            FindChildsRecursivelyWorker(parent.GetChild(i), name, result);
        }

        return result.ToArray();
    }
    /// <summary>
    /// Same scan as the public method but without the null check, and it appends into the caller's
    /// list so all levels fill one collection.
    /// </summary>
    private static void FindChildsRecursivelyWorker(Transform parent, string name, ICollection<Transform> result)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).name == name)
            {
                result.Add(parent.GetChild(i));
            }

            FindChildsRecursivelyWorker(parent.GetChild(i), name, result);
        }
    }



    public static void ChangeLayersRecursively(this Transform parent, string name)
    {
        // NameToLayer returns -1 for a layer name that is not defined, and that value is passed on
        // unchanged.
        int layer = LayerMask.NameToLayer(name);
        ChangeLayersRecursively(parent, layer);
    }

    public static void ChangeLayersRecursively(this Transform parent, int layer)
    {
        // Each call sets the layer of its own root, so every descendant is also set when its own
        // recursive call runs.
        parent.gameObject.layer = layer;
        foreach (Transform child in parent)
        {
            child.gameObject.layer = layer;
            ChangeLayersRecursively(child, layer);
        }
    }


    /// <summary>
    /// Collects components of type T from every descendant in pre-order, but not from parent
    /// itself.
    /// </summary>
    public static T[] GetComponentsInChildrenRecursively<T>(this Transform parent) where T : Component
    {
        if (parent == null)
        {
            throw new ArgumentNullException("parent");
        }

        List<T> result = new List<T>();

        for (int i = 0; i < parent.childCount; i++)
        {
            result.AddRange(parent.GetChild(i).GetComponents<T>());

            GetComponentsInChildrenRecursivelyWorker(parent.GetChild(i), result);
        }

        return result.ToArray();
    }

    private static void GetComponentsInChildrenRecursivelyWorker<T>(Transform parent, List<T> result) where T : Component
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            result.AddRange(parent.GetChild(i).GetComponents<T>());

            GetComponentsInChildrenRecursivelyWorker(parent.GetChild(i), result);
        }
    }


    public static void DestroyComponentRecursively<T>(this Transform trans) where T : Component
    {
        // Components on trans itself are not in this list, so they are left in place.
        T[] components = GetComponentsInChildrenRecursively<T>(trans);

        for (int i = 0; i < components.Length; i++)
        {
            // Object.Destroy takes effect after the current frame update, so the components still
            // exist right after this method returns.
            UnityEngine.Object.Destroy(components[i]);
        }
    }
}
