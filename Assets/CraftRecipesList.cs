/*
 * Wraps a scrollable recipe table. Scale and Center edit the panel's clip region and keep the
 * scroll bar beside it, and ResetDraggablePanel returns to the clip region that Center last set.
 * Awake must run before Scale or Center, because Panel and UIScrollView come from the table's
 * components.
 */
using Assets.Scripts.Multiplayer;
using UnityEngine;
using Tools = Assets.Scripts.Tools;

public class CraftRecipesList : MonoBehaviour
{
    public UITablePositioned Table;
    public UIScrollBar ScrollBar;

	public Vector2 ScrollBarScale { get { return ScrollBar.foregroundWidget.GetVector2Scale(); } }

    public UIPanel Panel { get; private set; }
	public UIScrollView UIScrollView { get; private set; }


    public Vector2 Scale
    {
        get { return new Vector2(Panel.baseClipRegion.z, Panel.baseClipRegion.w); }
        set
        {
            Panel.baseClipRegion = new Vector4(Panel.baseClipRegion.x, Panel.baseClipRegion.y, value.x, value.y);
            ScrollBar.backgroundWidget.SetVector2Scale(new Vector2(ScrollBar.backgroundWidget.width, value.y));

            ScrollBar.foregroundWidget.SetVector2Scale(new Vector2(ScrollBar.foregroundWidget.width, value.y));
        }
    }

    public Vector2 Center
    {
        get { return new Vector2(Panel.baseClipRegion.x, Panel.baseClipRegion.y); }
        set
        {


            Panel.baseClipRegion = new Vector4(value.x, value.y, Panel.baseClipRegion.z, Panel.baseClipRegion.w);

            // Saved for ResetDraggablePanel; a later Scale change is not saved here.
            _initialPanelClipRange = Panel.baseClipRegion;


            // The table's y is the negative of the clip center's y.
            Table.transform.localPosition = new Vector3(Table.transform.localPosition.x, -value.y);


            ScrollBar.cachedTransform.localPosition = new Vector2(Table.transform.localPosition.x + Tools.Tools.BigMargin +
                                                                              Scale.x * 0.5f, Table.transform.localPosition.y);
        }
    }


    void Awake()
    {
        Panel = Table.GetComponent<UIPanel>();
		UIScrollView = Table.GetComponent<UIScrollView>();
    }

    public void Reposition()
    {
        Table.Reposition();
    }

    private Vector4 _initialPanelClipRange;


    /// <summary>
    /// Resets the scroll view, then restores the saved clip region and the panel position with y
    /// negated. Momentum is zeroed last so the list stops drifting.
    /// </summary>
    public void ResetDraggablePanel()
    {
		UIScrollView.ResetPosition();

		Panel.baseClipRegion = _initialPanelClipRange;

		Panel.cachedTransform.localPosition = new Vector2(_initialPanelClipRange.x, -_initialPanelClipRange.y);


		UIScrollView.currentMomentum = Vector3.zero;
    }
}
