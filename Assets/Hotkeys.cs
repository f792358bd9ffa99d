/*
 * Wraps a hotkey bar around a palette button. Clicks on the button are re-raised as
 * ShowPaletteBtnClicked after a click sound, and press changes are re-raised as
 * ShowPaletteBtnPressed with no sound. Awake hooks both sources. Enabled shows or hides the whole
 * object, and setting Position also re-places BlockNameLabel.
 */
using System;
using UnityEngine;

public class Hotkeys : MonoBehaviour
{
    public UITablePositioned Items;
    public UISprite BackOuter;
    public UISprite BackInner;
    public UIButtonAdv ShowPaletteBtn;
    public BlockNameLabel BlockNameLabel;
    public event Action ShowPaletteBtnClicked;
    public event Action<bool> ShowPaletteBtnPressed;

    public bool Enabled
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    public static int Count { get; set; }

    private void Awake()
    {
        ShowPaletteBtn.Clicked += ShowPaletteBtnOnClick;
        // The lambda drops the GameObject argument and forwards only the press state: true on
        // press down, false on release.
        UIEventListener.Get(ShowPaletteBtn.gameObject).onPress += (gO, state) => ShowPaletteBtnOnPressed(state);
    }

    private void ShowPaletteBtnOnPressed(bool state)
    {
        OnShowPaletteBtnPressed(state);
    }

    private void ShowPaletteBtnOnClick()
    {
        OnShowPaletteBtnClicked();
    }

    private void OnShowPaletteBtnClicked()
    {
        Audio.PlayButtonClick();
        if (ShowPaletteBtnClicked != null)
        {
            ShowPaletteBtnClicked();
        }
    }

    private void OnShowPaletteBtnPressed(bool state)
    {
        if (ShowPaletteBtnPressed != null)
        {
            ShowPaletteBtnPressed(state);
        }
    }

    public Vector3 Position {
        get { return transform.localPosition; }
        set {
            transform.localPosition = value;
            // The label takes the outer background's x and sits 10 units above its top edge. For
            // example, height 80 at y 0 gives a label y of 40 + 10 = 50.
            BlockNameLabel.transform.localPosition = new Vector2(BackOuter.transform.localPosition.x, BackOuter.transform.localPosition.y + BackOuter.height*0.5f + 10f);
        }
    }
}
