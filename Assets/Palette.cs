/*
 * Manages an NGUI grid inside a clipped, scrollable panel. CellSize sets both the grid spacing and
 * the button size. InitCoroutine places the palette, keeps or destroys the scroll bar, sets the
 * clip region to the grid width and given height, and repositions the grid. Awake caches the panel
 * and scroll view from Items, so InitCoroutine, Size and Reset rely on it having run.
 */
using System.Collections.Generic;
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Tools;
using UnityEngine;

public class Palette : MonoBehaviour
{
    public UIGrid Items;
    public UIDragScrollView DragPanelContents;
    private UIPanel _uiPanel;
    public UIScrollBar ScrollBar;

    public UIScrollView UIScrollView { get; private set; }

    private List<ToolBtn> _toolButtons;

    public float CellSize
    {
        get
        {
            return Items.cellHeight;
        }
        set
        {
            Items.cellHeight = Items.cellWidth = value;
            for (int i = 0; i < ToolButtons.Count; i++)
            {
                // Buttons are one unit smaller than a cell, which leaves a gap between neighbours.
                ToolButtons[i].Scale = new Vector2(value - 1, value - 1);
            }
        }
    }

    public Vector2 Size
    {
        get
        {
            // Width is the clip width plus margin plus scroll bar width. The bar's part becomes
            // zero once it is destroyed, because Unity's null check treats destroyed objects as
            // false.
            return new Vector2(_uiPanel.baseClipRegion.z + Tools.BigMargin + ScrollBarScale.x, _uiPanel.baseClipRegion.w);
        }
    }

    public Vector3 ScrollBarScale
    {
        get
        {
            return ScrollBar ? ScrollBar.foregroundWidget.GetVector2Scale() : Vector3.zero;
        }
    }

    public List<ToolBtn> ToolButtons
    {
        // The list is created on first access, so AddButton and CellSize work before any setup.
        get { return _toolButtons ?? (_toolButtons = new List<ToolBtn>()); }
    }

    public float ScrollBarsXScale { get { return ScrollBar.backgroundWidget.width; } }

    private void Awake()
    {
        _uiPanel = Items.GetComponent<UIPanel>();
        UIScrollView = Items.GetComponent<UIScrollView>();
    }

    public void InitCoroutine(float scaleY, int maxItemsPerLine, Vector2 palettesPos)
    {
        var xOffset = CellSize*0.5f;
        transform.localPosition = new Vector2(palettesPos.x + xOffset, palettesPos.y);

        // Same row-count test as the window uses: a scroll bar is needed only when rows × CellSize
        // exceeds scaleY.
        bool reqScroller = scaleY < CellSize * Mathf.CeilToInt((float)(Items.transform.childCount) / (float)maxItemsPerLine);
        if (reqScroller)
        {
            ScrollBar.backgroundWidget.SetVector2Scale(ScrollBarsXScale, scaleY);
            ScrollBar.foregroundWidget.SetVector2Scale(ScrollBarsXScale, scaleY);
        }
        else
        {
            Destroy(ScrollBar.gameObject);
        }

        // The clip region starts at the first cell's corner. For example, scaleY 300, cell 100 and
        // 4 per line give y = -100, width 400 and x = 150, which spans x -50 to 350 and y -250 to
        // 50.
        var y = -(scaleY - CellSize)*0.5f;
        var elementWidth = maxItemsPerLine*CellSize;
        var x = (elementWidth - CellSize)*0.5f;
        _uiPanel.baseClipRegion = new Vector4(x, y, elementWidth, scaleY);
        _uiPanel.clipOffset = Vector2.zero;
        Items.maxPerLine = maxItemsPerLine;
        Items.Reposition();
        Items.transform.localPosition = Vector3.zero;
        if (reqScroller)
        {
            // Items is at zero, so the bar sits one margin right of the last column, with its y
            // offset half a cell above the grid origin.
            ScrollBar.transform.localPosition = new Vector2(-Items.transform.localPosition.x + CellSize*(maxItemsPerLine - 0.5f) + Tools.BigMargin, Items.transform.localPosition.y + CellSize*0.5f);
        }

        if (DragPanelContents != null)
        {
            DragPanelContents.transform.localPosition = new Vector2(x, y);
            DragPanelContents.transform.localScale = new Vector2(elementWidth, scaleY);
        }       
    }
        
    public void AddButton(ToolBtn toolBtn)
    {
        ToolButtons.Add(toolBtn);
    }

    public void Reset()
    {
        // Scrolls the view back to its starting position.
        UIScrollView.ResetPosition();
    }
}
