/*
 * A full-height scrolling list of skins to choose from. Init halves the scale on tablet or
 * desktop, fits the background, clip region, table and scrollbar to the screen height, then adds
 * one row per skin. Clicking a row stores it in SelectedItem and raises Closed with SelectSkin.
 * Cancel or Escape hides the window and raises Cancel.
 */
using System;
using System.Collections.Generic;

using Assets.Scripts.Localizations;
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Tools;

using UnityEngine;

public class SkinListWnd : MonoBehaviour
{
    private const int SmallMargin = 5;

    public UISprite Background;
    
    public UIButtonAdv CancelButton;

    public ListImageItem ListItem;
    
    public UITablePositioned Table;

    private IEnumerable<Skin> _items;

    public event Action<Result> Closed;

    private UIPanel _uiPanel;
    private UIScrollBar _uiScrollBar;
    private UILabel _nameLabel;

    public enum Result
    {
        Cancel,
        SelectSkin
    }

    public bool Enabled
    {
        get { return gameObject.activeSelf; }
        // Escape is hooked when the window is shown and unhooked when it is hidden, so through
        // this setter it only cancels while visible.
        set
        {
            gameObject.SetActive(value);

            if (value)
                PlayerInput.Instance.EscapePressed += CancelButtonOnClick;
            else
                PlayerInput.Instance.EscapePressed -= CancelButtonOnClick;
        }
    }

    public ListImageItem SelectedItem { get; set; }

    private void Awake()
    {
        CancelButton.Clicked += CancelButtonOnClick;

        _uiScrollBar = transform.GetComponentInChildren<UIScrollBar>();
        _uiPanel = Table.GetComponent<UIPanel>();

        // Removes every row already under the table when the window wakes.
        foreach(var listItem in Table.GetComponentsInChildren<ListItem>()) { Destroy(listItem.gameObject); }

        CancelButton.GetComponentInChildren<UILabel>().text = Language.Get("Common_CANCEL");
        // The first UILabel found among the children becomes the title, and Init uses its height
        // for layout.
        _nameLabel = gameObject.GetComponentInChildren<UILabel>();
        _nameLabel.text = Language.Get("OptionsWnd_SKIN");
    }

    private void AddItems()
    {
        var i = 0;
        
        foreach(Skin skin in _items)
        {
            var sSkin = skin.ToString();
            var listItem = NGUITools.AddChild(transform.parent.gameObject, ListItem.gameObject).GetComponent<ListImageItem>();
            listItem.Sprite = sSkin;
            listItem.Text = sSkin;
            // Zero-padded indices, for example 0 becomes 0000, so names sort in skin order.
            listItem.name = (i++).ToString("0000");
            listItem.SetValue(skin);
            listItem.transform.parent = Table.transform;
            listItem.transform.localScale = Vector3.one;
            listItem.transform.localPosition = Vector3.zero;
            listItem.OnClick += ListItemOnOnClick;
        }

        Table.Reposition();
    }

    private void CancelButtonOnClick()
    {
        Enabled = false;
        OnClosed(Result.Cancel);
    }

    public void Init(IEnumerable<Skin> skins)
    {
        if (DeviceInfo.IsTablet || DeviceInfo.IsDesktop)
            transform.localScale = Vector3.one * 0.5f;
        
        _items = skins;
        var backScale = Background.GetVector2Scale();
        
        // Dividing by the scale turns screen pixels into local units; for example, 800 pixels at
        // scale 0.5 gives 1600.
        var screenHeight = Tools.NGUIScreenResolution.y / transform.localScale.y;

        Background.SetVector2Scale(backScale.x, screenHeight);
        
        var nameHeight = _nameLabel.height;
        var captionHeight = CancelButton.GetComponentInChildren<UISprite>().height;
        
        // List height is the screen height minus the title height and its absolute anchor offset,
        // the cancel sprite height and its signed anchor offset, and 10. For example, 1600 - 40 -
        // 32 - 60 - 32 - 10 = 1426.
        var newSizeY = screenHeight - nameHeight - Mathf.Abs(_nameLabel.GetComponent<UIAnchor>().relativeOffset.y) * screenHeight - captionHeight 
            - CancelButton.GetComponent<UIAnchor>().relativeOffset.y * screenHeight - 10;
        
        // The clip region and the scrollbar widgets below both get height newSizeY, so the bar
        // spans the visible list.
        _uiPanel.baseClipRegion = new Vector4(_uiPanel.baseClipRegion.x, -newSizeY * 0.5f, _uiPanel.baseClipRegion.z, newSizeY);
        Table.transform.localPosition = new Vector2(Table.transform.localPosition.x, newSizeY * 0.5f);

        var buttonTrans = transform.FindChild("Scrollbar");
        var pos = buttonTrans.transform.localPosition;
        
        // The Scrollbar child is shifted by half the difference between the cancel sprite height
        // and the title height.
        buttonTrans.transform.localPosition = new Vector2(pos.x, Mathf.Abs(captionHeight - nameHeight) * 0.5f);
        _uiScrollBar.cachedTransform.localPosition = new Vector2(_uiScrollBar.cachedTransform.localPosition.x, newSizeY * 0.5f);
        
        _uiScrollBar.backgroundWidget.SetVector2Scale(_uiScrollBar.backgroundWidget.width, newSizeY);
        _uiScrollBar.foregroundWidget.SetVector2Scale(_uiScrollBar.foregroundWidget.width, newSizeY);
        
        AddItems();

    }

    private void ListItemOnOnClick(ListItem item)
    {
        SelectedItem = (ListImageItem)item;
        // Selecting a skin raises Closed but leaves the window visible, so hiding it is up to the
        // handler.
        OnClosed(Result.SelectSkin);
    }

    private void OnClosed(Result selectSkin)
    {
        // The click sound plays for both results, including Escape.
        Audio.PlayButtonClick();

        if (Closed != null)
            Closed(selectSkin);
    }
}
