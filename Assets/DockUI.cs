/*
 * Places this object beside another UI object along one axis at the end of a frame. It first makes
 * sure any DockUI on the parent has run, then reads sizes and pivots from UIWidgets when present.
 * It turns the chosen sides and pivots into -1/0/+1 signs, scales the offset by parent width or
 * screen size, and writes only x (Horizontal) or only y (Vertical). Located marks a finished run,
 * so the call from Start does nothing once a placement has already happened.
 */
using System;
using System.Collections;
using UnityEngine;

[AddComponentMenu("NGUI/DockUI")]
public class DockUI : MonoBehaviour {
    public enum Dock {
        Horizontal,
        Vertical
    }

    public enum OffsetType
    {
        ParentSizeX,
        ScreenWidth,
        ScreenHeight,
        Pixels
    }

    public enum Pivot
    {
        Right = 1,
        Left = -1,
        Center = 0,
        NotForced = -2
    }

    public Dock Docking = Dock.Horizontal; 
    public GameObject ParentSpriteUI; 
    public UIAnchor.Side ParentSide;
    public UIAnchor.Side Side; // anchor SIDE
    public float OffsetFromParent = 0;
    public bool LocateNow;
    
    public OffsetType OffsetTypeIs = OffsetType.ScreenWidth;
    public Pivot ForcePivot = Pivot.NotForced; // must override becouse some uiwidgets shift click spot to the pivot 

    private void Start()
    {
        Locate(false);
    }

    public bool Located { get; private set; }

    public void Locate(bool forceLocate = true)
    {
        StartCoroutine(LocateCoroutine(forceLocate));
    }

    public IEnumerator LocateCoroutine(bool forceLocate = true)
    {
        // Waiting for the end of the frame lets widget sizes settle before they are measured.
        yield return new WaitForEndOfFrame();

        if (!forceLocate && Located)
            yield break;

        // ParentSpriteUI must be set. An unplaced parent DockUI is placed first inside this
        // coroutine, so chains of docked objects resolve from the root outward.
        var parentDockUI = ParentSpriteUI.GetComponent<DockUI>();
        if (parentDockUI != null && !parentDockUI.Located)
        {
            yield return parentDockUI.LocateCoroutine(true);
        }

        var parentUIWidget = ParentSpriteUI.GetComponentInChildren<UIWidget>();
        var parentPivot = UIWidget.Pivot.Center;
        // Without a UIWidget under the parent, its local scale stands in for its size and its
        // pivot is taken as Center.
        var parentSizeX = ParentSpriteUI.transform.localScale.x;
        var parentSizeY = ParentSpriteUI.transform.localScale.y;
        if (parentUIWidget != null)
        {
            parentPivot = parentUIWidget.pivot;
            parentSizeX = parentUIWidget.width;
            parentSizeY = parentUIWidget.height;
        }

        var uiWidget = GetComponent<UIWidget>();
        var pivot = UIWidget.Pivot.Center;
        var sizeX = transform.localScale.x;
        var sizeY = transform.localScale.y;

        if (uiWidget != null)
        {
            pivot = uiWidget.pivot;
            // relativeSize scales the widget's own width and height.
            sizeX = uiWidget.width*uiWidget.relativeSize.x;
            sizeY = uiWidget.height*uiWidget.relativeSize.y;
        }
        else
        {
            // special for widgets without UIWidget
            switch (ForcePivot)
                {
                    case Pivot.Left:
                        pivot = UIWidget.Pivot.Left;
                        break;
                    case Pivot.Right:
                        pivot = UIWidget.Pivot.Right;
                        break;
                    default:
                        //pivot stays center
                        break;
                }

            // Size comes from the bounds of child widgets, and ForcePivot supplies the pivot that
            // no widget reports here.
            var bounds = NGUIMath.CalculateRelativeWidgetBounds(transform);
            sizeX = bounds.size.x;
            sizeY = bounds.size.y;
        }

        // Sides map to -1 for left or bottom, +1 for right or top, and 0 for Center. Pivots map
        // only by their horizontal part, so Top, Bottom and Center give 0.
        var parentSign = GetSideSign(ParentSide);
        var sign = GetSideSign(Side);
        var parentPivotSign = GetPivotSign(parentPivot);
        var pivotSign = GetPivotSign(pivot);

        var offsetX = OffsetFromParent;
        var offsetY = OffsetFromParent;

        // ParentSizeX and ScreenWidth scale only the horizontal offset, and ScreenHeight only the
        // vertical one; Pixels leaves both as given. For example, 0.1 with ScreenWidth on a
        // 1280-wide screen gives 128.
        switch (OffsetTypeIs)
        {
            case OffsetType.ParentSizeX:
                offsetX *= parentSizeX;
                break;
            case OffsetType.ScreenWidth:
                offsetX *= Screen.width;
                break;
            case OffsetType.ScreenHeight:
                offsetY *= Screen.height;
                break;
            default:
                break;
        }

        var x = transform.localPosition.x;
        var y = transform.localPosition.y;

        switch (Docking)
        {
            case Dock.Horizontal:
                // The first term moves from the parent's pivot to the requested parent side: a
                // Right side on a Center pivot 200 wide gives (1 - 0) * 200 / 2 = 100.
                x = (parentSign - parentPivotSign)*parentSizeX/2 +
                        ParentSpriteUI.transform.localPosition.x + sizeX*(pivotSign - sign)/2 + offsetX + sign;
                x /= 2;
                break;
            case Dock.Vertical:
                y = (parentSign - parentPivotSign)*parentSizeY +
                         ParentSpriteUI.transform.localPosition.y + sizeY*(pivotSign - sign)/2 + offsetY + sign;
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        // The z coordinate is kept unchanged.
        this.transform.localPosition = new Vector3(x, y, transform.localPosition.z);

        Located = true;
    }

    private int GetSideSign(UIAnchor.Side side)
    {
        var sign = 0;
        switch (side)
        {
            case UIAnchor.Side.BottomLeft:
            case UIAnchor.Side.Left:
            case UIAnchor.Side.TopLeft:
            case UIAnchor.Side.Bottom:
                sign = -1;
                break;
            case UIAnchor.Side.Top:
            case UIAnchor.Side.TopRight:
            case UIAnchor.Side.Right:
            case UIAnchor.Side.BottomRight:
                sign = 1;
                break;
        }
        return sign;
    }

    private int GetPivotSign(UIWidget.Pivot pivot)
    {
        var sign = 0;
        switch (pivot)
        {
            case UIWidget.Pivot.TopLeft:
            case UIWidget.Pivot.Left:
            case UIWidget.Pivot.BottomLeft:
                sign = -1;
                break;
            case UIWidget.Pivot.TopRight:
            case UIWidget.Pivot.Right:
            case UIWidget.Pivot.BottomRight:
                sign = 1;
                break;
        }
        return sign;
    }
}
