/*
 * A modal NGUI window with a label, a required left (Ok) button and an optional right (Cancel)
 * button. Show fills in the texts, halves the scale on tablet and desktop when ChangeSize is set,
 * activates the window, fits the background to the Content table when there is one, and listens
 * for Escape. Button clicks, Escape and Close all go through OnClosed. OnClosed plays a click,
 * hides the window when HideOnClose is set, and then raises Closed with the chosen button.
 */
using System;
using System.Collections;
using static Assets.Scripts.Enums.LangResources;
using Assets.Scripts.Multiplayer;
using UnityEngine;

public class DefaultWnd : MonoBehaviour
{
    public enum Result
    {
        LeftButton,
        RightButton
    }

    /// <summary>
    /// Static, so it is shared by every window of this type and its subclasses; one window's Hide
    /// or destruction clears it even while another is open.
    /// </summary>
    public static bool IsShowing { get; private set; }

    public UISprite Background;
    public UIButtonAdv CancelButton;
    public UITablePositioned Content;
    public UILabel Label;
    public UIButtonAdv OkButton;
    public bool ChangeSize = true;
    public bool HideOnClose = true;
    public int Border = 7;

    public event Action<Result> Closed;

    private void CancelButtonOnClick()
    {
        OnClosed(Result.RightButton);
    }

    private void OkButtonOnClick()
    {
        OnClosed(Result.LeftButton);
    }

    public Vector3 Position
    {
        get { return CachedTransform.localPosition; }
        set { CachedTransform.localPosition = value; }
    }

    public Transform CachedTransform { get; private set; }

    public bool Enabled
    {
        get
        {
            return gameObject.activeSelf;
        }
        set
        {
            gameObject.SetActive(value);
        }
    }

    protected virtual void OnClosed(Result result)
    {
        Audio.PlayButtonClick();

        // When HideOnClose is set, the window is already hidden and unsubscribed from Escape
        // before Closed handlers run, so a handler may Show it again.
        if (HideOnClose)
            Hide();
        
        if (Closed != null)
            Closed(result);
    }

    protected virtual void Awake()
    {
        // CancelButton is optional, and Unity's bool conversion treats an unassigned object as
        // false; OkButton must be assigned.
        if ((bool) CancelButton)
            CancelButton.Clicked += CancelButtonOnClick;
        OkButton.Clicked += OkButtonOnClick;

        CachedTransform = transform;
    }

    private void OnDestroy()
    {
        IsShowing = false;
    }

    public virtual void Hide()
    {
        // Pairs with the subscription in Show, so a hidden window no longer reacts to Escape.
        PlayerInput.Instance.EscapePressed -= PlayerInputOnEscapePressed;
        Enabled = false;
        IsShowing = false;
    }

    protected virtual void PlayerInputOnEscapePressed()
    {
        OnClosed(Result.RightButton);
    }

    protected virtual void PlayerInputOnReturnBtnPressed()
    {
        OnClosed(Result.LeftButton);
    }

    protected IEnumerator Reposition()
    {
        yield return null; // bsacould be reset, wait few frames
        Content.Reposition(); 
        yield return null;
        // Once layout has settled, the background height becomes the content height plus Border
        // (for example 120 + 7 = 127), and the table moves up by half its height plus padding.
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(Content.transform);
        var height = bounds.size.y + Border;
        Background.SetVector2Scale(Background.width, height);
        Content.transform.localPosition = new Vector2(Content.transform.localPosition.x, (bounds.extents.y + Content.padding.y));
    }

    public void Show(string label)
    {
        Show(label, Windows.Ok, Windows.Cancel);
    }

    public void Show(string label, string leftBtn)
    {
        Show(label, leftBtn, Windows.Cancel);
    }

    public void Show(string label, string leftBtn, string rightBtn)
    {
        Label.text = label;
        OkButton.Label.text = leftBtn;
        if ((bool)CancelButton)
            CancelButton.Label.text = rightBtn;
        Show();
    }

    public void Show()
    {
        if (ChangeSize && (DeviceInfo.IsTablet || DeviceInfo.IsDesktop)) { 
           transform.localScale = Vector3.one*0.5f;
        }
        Enabled = true;
        if (Content != null)
        {
            StartCoroutine(Reposition());
        }
        // Removing the handler before adding it keeps a single subscription when Show runs on a
        // window that is already visible.
        PlayerInput.Instance.EscapePressed -= PlayerInputOnEscapePressed;
        PlayerInput.Instance.EscapePressed += PlayerInputOnEscapePressed;
        IsShowing = true;
    }

    public virtual void Close(Result result = Result.LeftButton)
    {
        OnClosed(result);
    }
}
