/*
 * Lets the player pick one of the given players and type an abuse description. Show stores the
 * list, clears the input and selection, activates the window and rebuilds the rows in a coroutine.
 * Clicking a row selects it and shows that player's chat history. Pressing Report with no
 * selection or blank text opens an error message window and freezes this one until that window
 * closes. A valid report, or cancel, hides the window and raises Closed. The _enabled flag gates
 * every click handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Localizations;
using UnityEngine;

public class ReportAbuseWnd : MonoBehaviour
{
    public UIButtonAdv CancelButton;
    public UIButtonAdv ReportButton;
    public ListImageItem ListItem;
    public UITable Table;
    public UIInput Input;
    public UILabel Messages;
    public UIScrollView Panel;
    /// <summary>
    /// False while hidden or while an error message is open, so clicks and Escape are ignored.
    /// </summary>
    private bool _enabled;
    private List<PlayerInfo> _enemies;

    public event Action<Result> Closed;

    public static bool IsShowing { get; private set; }

    private void OnClosed(Result result)
    {
        Visible = false;
        _enabled = false;
        IsShowing = false;
        // Removing a handler that is not attached has no effect, so this is harmless after an
        // error path already dropped it.
        PlayerInput.Instance.EscapePressed -= CancelButtonOnClick;

        if (Closed != null)
            Closed(result);
    }

    public void Close(Result result)
    {
        OnClosed(result);
    }

    public ListImageItem SelectedItem { get; set; }

    private bool Visible
    {
        set
        {
            this.gameObject.SetActive(value);

            // Showing clears the selection and the chat text, so the previous report's state is
            // not shown again.
            if(value)
            {
                SelectedItem = null;
                Messages.text = null;
            }
        }
    }

    private void Awake()
    {
        CancelButton.Clicked += CancelButtonOnClick;
        ReportButton.Clicked += ReportButtonOnClick;

        CancelButton.GetComponentInChildren<UILabel>().text = Language.Get("Common_CANCEL");
        ReportButton.GetComponentInChildren<UILabel>().text = Language.Get("ReportAbuseWnd_SEND");
        // The three labels are found by child name and localized once at wake-up.
        transform.Find("0.Lbl").GetComponentInChildren<UILabel>().text = Language.Get("HUD_REPORT_ABUSE");
        transform.Find("1.Input").GetComponentInChildren<UILabel>().text = Language.Get("ReportAbuseWnd_ENTER_ABUSE");
        transform.Find("2.SelectUser").GetComponentInChildren<UILabel>().text = Language.Get("ReportAbuseWnd_SELECT_USER");
    }

    private IEnumerator ShowCoroutine()
    {
        // Runs after the current frame ends, then destroys the previous rows before adding new
        // ones.
        yield return new WaitForEndOfFrame();
        
        foreach(Transform listItem in Table.children)
        {
            Destroy(listItem.gameObject);
        }

        int index = 0;
        
        foreach(PlayerInfo enemy in _enemies)
        {
            // Players with no name get no row and do not advance the index.
            if (String.IsNullOrEmpty(enemy.Name)) { continue; }
            
            // Each row is cloned from the ListItem template, then moved under Table with unit
            // scale and zero position.
            var listItem = NGUITools.AddChild(transform.parent.gameObject, ListItem.gameObject).GetComponent<ListImageItem>();
            listItem.Sprite = enemy.Skin.ToString();
            listItem.Text = enemy.Name;
            // Zero-padded indices, for example 0 and 1 become 0000 and 0001, so names sort in list
            // order.
            listItem.name = (index++).ToString("0000");
            listItem.SetValue(enemy);
            listItem.transform.parent = Table.transform;
            listItem.transform.localScale = Vector3.one;
            listItem.transform.localPosition = Vector3.zero;
            listItem.OnClick += ListItemOnOnClick;
        }

        // Waits another frame end so the new rows exist before the table is repositioned and
        // measured.
        yield return new WaitForEndOfFrame();

        Table.Reposition();
        var screenWidth = Assets.Scripts.Tools.Tools.NGUIScreenResolution.x;
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(Table.transform);
        float sizeX = bounds.size.x;
        
        // Places the chat label to the right of the table, offset by the table width plus 3% of
        // screen width, and 2% of screen width below the panel's parent.
        Messages.transform.localPosition = new Vector3(Panel.transform.parent.localPosition.x + sizeX + screenWidth * 0.03f, Panel.transform.parent.localPosition.y - screenWidth * 0.02f, Messages.transform.localPosition.z);
        // Example: with a screen width of 1000 and a table width of 300, the width is 1000 - 300 -
        // 50 = 650.
        Messages.width = (int) (screenWidth - sizeX - screenWidth * 0.05f);

        Input.label.width = (int) (screenWidth * 0.99f);
        Destroy(Input.label.GetComponent<UIAnchor>());
    }

    private void CancelButtonOnClick()
    {
        if (!_enabled) return;

        Audio.PlayButtonClick();
        OnClosed(Result.Cancel);
    }

    private void ReportButtonOnClick()
    {
        if (!_enabled) return;
        
        Audio.PlayButtonClick();

        // With no selection, it shows an error, hides the chat text and the list, drops Escape and
        // disables this window until MessageWndOnClosed runs.
        if (SelectedItem == null)
        {
            HUD.Instance.MessageWnd.Show(Assets.Scripts.Enums.LangResources.Errors.Error, Assets.Scripts.Enums.LangResources.Messages.ChoosePlayer);
            HUD.Instance.MessageWnd.Closed += MessageWndOnClosed;
            Messages.gameObject.SetActive(false);
            Panel.gameObject.SetActive(false);
            PlayerInput.Instance.EscapePressed -= CancelButtonOnClick;
            _enabled = false;
        }
        else if (String.IsNullOrEmpty(Input.value.Trim()))
        {
            // Takes the same blocking path when the description is empty or only whitespace.
            HUD.Instance.MessageWnd.Show(Assets.Scripts.Enums.LangResources.Errors.Error, Assets.Scripts.Enums.LangResources.Messages.EnterReportDescr);
            HUD.Instance.MessageWnd.Closed += MessageWndOnClosed;
            Messages.gameObject.SetActive(false);
            Panel.gameObject.SetActive(false);
            PlayerInput.Instance.EscapePressed -= CancelButtonOnClick;
            _enabled = false;
        }
        else
        {
            // SelectedItem and Input keep their values after hiding, because only showing resets
            // them.
            OnClosed(Result.Report);
        }
    }

    private void MessageWndOnClosed(DefaultWnd.Result result)
    {
        // Unsubscribes itself first, so each error message restores this window once, then
        // re-enables Escape, the text, the list and the handlers.
        HUD.Instance.MessageWnd.Closed -= MessageWndOnClosed;
        PlayerInput.Instance.EscapePressed += CancelButtonOnClick;
        Messages.gameObject.SetActive(true);
        Panel.gameObject.SetActive(true);
        _enabled = true;
    }

    private void ListItemOnOnClick(ListItem item)
    {
        if (!_enabled) return;

        SelectedItem = (ListImageItem) item;
        string name = item.GetValue<PlayerInfo>().Name;
        Queue<string> chatHistory = ChatHistory.Get(name);
        // Shows the player's chat lines joined by CRLF, or a formatted no-messages text when the
        // history is null or empty.
        Messages.text = (chatHistory != null && chatHistory.Any()) ? string.Join("\r\n", chatHistory.ToArray()) : string.Format(Assets.Scripts.Enums.LangResources.Messages.NoMessagesFromPlayer, name);
    }

    public void Show(List<PlayerInfo> enemies)
    {
        _enabled = true;
        _enemies = enemies;
        Input.value = string.Empty;
        SelectedItem = null;
        Visible = true;
        // The coroutine needs an active GameObject, so Visible is set first.
        StartCoroutine(ShowCoroutine());
        IsShowing = true;
    }

    public enum Result
    {
        Cancel,
        Report
    }
}
