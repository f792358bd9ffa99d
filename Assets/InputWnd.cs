/*
 * Modal text-entry dialog. Show sets up the input field (font, keyboard, password masking,
 * character limit, initial text) before the base dialog appears. OnClosed hands the entered text
 * to Closed subscribers, keeps it for SetPrevText and clears the field. On API levels below 14,
 * Show subscribes OnSubmit to the field's submit event and Hide removes it, so pressing return
 * runs PlayerInputOnReturnBtnPressed.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Assets.Scripts.Multiplayer;
using UnityEngine;

public class InputWnd : DialogWnd
{
    [SerializeField]
    private UILabel _inputLabel;
    [SerializeField]
    private UILabel _inputLabelTTF;

    public UIInput Input;

    public event Action<DefaultWnd.Result, string> Closed;
    protected override void Awake()
    {
        UIEventListener.Get(Input.gameObject).onSelect += (go, state) => OnInputSelect(state);
        base.Awake();
    }

    protected virtual void OnInputSelect(bool state)
    {
        
    }

    protected virtual void OnSubmit()
    {
        PlayerInputOnReturnBtnPressed();
    }

    public virtual void Show(string wndName, string message, string inputText, bool showText, string leftBtn, string rightBtn, int maxChars = 0, UIInput.KeyboardType type = UIInput.KeyboardType.Default, bool isPassword = false, bool focus = false, bool multiLine = true, bool trueTypeFont = false)
    {
        Position = new Vector3(0, 0, Position.z);

        if (DeviceInfo.ApiLevel < 14)
        {
            EventDelegate.Add(Input.onSubmit, OnSubmit);
        }
        _inputLabel.gameObject.SetActive(!trueTypeFont);
        _inputLabelTTF.gameObject.SetActive(trueTypeFont);
        Input.label = trueTypeFont ? _inputLabelTTF : _inputLabel;
        print(Input.label.trueTypeFont);
        // Password fields are always single-line, whatever multiLine says.
        Input.label.multiLine = !isPassword && multiLine;
        Input.keyboardType = type;
        if (Message != null)
            Message.gameObject.SetActive(!string.IsNullOrEmpty(message));
        Input.characterLimit = maxChars;
        Input.inputType = isPassword ? UIInput.InputType.Password : UIInput.InputType.Standard;
        // The field is cleared first so text from an earlier use never shows when showText is
        // false.
        Input.value = string.Empty;
        if (showText)
            Input.value = inputText;

        Show(wndName, message, leftBtn, rightBtn);

        SetFocusOnInput(focus);
    }
    public void SetPrevText()
    {
        Input.value = _prevText;
    }

    public void SubscribeOnVirtualSubmit()
    {
        EventDelegate.Add(Input.onSubmit, OnSubmit);
        SetFocusOnInput(true);

    }

    protected void SetFocusOnInput(bool focus)
    {
        // The input is enabled, and selected if focus is true, 0.1 seconds later rather than at
        // once.
        this.DelayedStartPause(() =>
        {
            Input.enabled = true;
            if (focus)
            {
                Input.isSelected = true;
            }

        }, 0.1f);
    }

    protected override void OnClosed(DefaultWnd.Result result)
    {
        Audio.PlayButtonClick();
        if (result == Result.LeftButton && string.IsNullOrEmpty(Input.value))
        {
            Logger.LogWarning(Logger.LogComponents.PlayerInput, "Input is empty");
        }

        if (HideOnClose)
            Hide();
         // Closed runs before the field is cleared, so handlers receive the entered text; that
         // text is then kept in _prevText for SetPrevText.
         if (Closed != null)
            Closed(result, Input.value);
        _prevText = Input.value;
        Input.value = string.Empty;
    }

    public override void Hide()
    {
        // Undoes the subscription that Show makes on the same API levels.
        if (DeviceInfo.ApiLevel < 14)
        {
            EventDelegate.Remove(Input.onSubmit, OnSubmit);
        }
        base.Hide();
    }

    private string _prevText;
}
