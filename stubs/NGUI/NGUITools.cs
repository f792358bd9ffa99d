// Stand-in for NGUI's NGUITools and NGUIMath helpers (global namespace); not NGUI.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    // A copy of the prefab as a child of parent, with a local identity transform and the parent's layer.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = (GameObject)Object.Instantiate(prefab);
        go.name = prefab.name;
        if (parent != null)
        {
            var t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = new Vector3(1f, 1f, 1f);
            go.layer = parent.layer;
        }
        return go;
    }

    // The enabled components of this type on active objects.
    public static T[] FindActive<T>() where T : Component { return Engine.FindActive<T>().ToArray(); }

    // Inclusive of max.
    public static int RandomRange(int min, int max)
    {
        if (min == max) return min;
        return Random.Range(min, max + 1);
    }
}

public static class NGUIMath
{
    // val wrapped into 0 .. max-1.
    public static int RepeatIndex(int val, int max)
    {
        if (max < 1) return 0;
        int r = val % max;
        return r < 0 ? r + max : r;
    }

    // Pixel rectangle (origin top left) to texture coordinates (origin bottom left).
    public static Rect ConvertToTexCoords(Rect rect, int width, int height)
    {
        if (width == 0 || height == 0) return rect;
        return new Rect(rect.x / width, 1f - (rect.y + rect.height) / height, rect.width / width, rect.height / height);
    }

    // Texture coordinates back to a pixel rectangle.
    public static Rect ConvertToPixels(Rect rect, int width, int height, bool round)
    {
        float x = rect.x * width;
        float y = (1f - rect.y - rect.height) * height;
        float w = rect.width * width;
        float h = rect.height * height;
        if (round)
        {
            x = Mathf.Floor(x + 0.5f);
            y = Mathf.Floor(y + 0.5f);
            w = Mathf.Floor(w + 0.5f);
            h = Mathf.Floor(h + 0.5f);
        }
        return new Rect(x, y, w, h);
    }

    // The bounds, in the space of the given transform, of the active widgets under it.
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        var widgets = trans.GetComponentsInChildren<UIWidget>();
        bool any = false;
        var bounds = new Bounds(Vector3.zero, Vector3.zero);
        foreach (var w in widgets)
        {
            w.GetLocalRect(out float x0, out float y0, out float x1, out float y1);
            var wt = w.transform;
            foreach (var corner in new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y0), new Vector3(x1, y1) })
            {
                var p = trans.InverseTransformPoint(wt.TransformPoint(corner));
                if (!any)
                {
                    bounds = new Bounds(p, Vector3.zero);
                    any = true;
                }
                else bounds.Encapsulate(p);
            }
        }
        return bounds;
    }
}
