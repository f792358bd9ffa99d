// Stand-in for NGUI's layout components: UIAnchor, UIStretch, UITable, UIGrid, UIScrollView and
// UIDragScrollView (global namespace); not NGUI. Plain holders; UIGrid lays its children out in
// cells, UITable is a base the client's own table derives from.
using System.Collections.Generic;
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
    }

    public GameObject container;
    public Side side;
    public Vector2 relativeOffset;
}

public class UIStretch : MonoBehaviour
{
}

public class UITable : MonoBehaviour
{
    // The active children, in hierarchy order.
    public List<Transform> children
    {
        get
        {
            var list = new List<Transform>();
            foreach (Transform child in transform)
                if (child.gameObject.activeSelf) list.Add(child);
            return list;
        }
    }

    public virtual void Reposition() { }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;

    // Active children in rows of maxPerLine (one row when 0), left to right, then downwards.
    public void Reposition()
    {
        int i = 0;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf) continue;
            int col = maxPerLine > 0 ? i % maxPerLine : i;
            int row = maxPerLine > 0 ? i / maxPerLine : 0;
            child.localPosition = new Vector3(col * cellWidth, -row * cellHeight, child.localPosition.z);
            i++;
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    public Vector3 currentMomentum;

    public void ResetPosition() { currentMomentum = Vector3.zero; }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
