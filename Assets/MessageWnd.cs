/*
 * Puts the message into the window's text label, then hands the title and button caption to
 * DefaultWnd.Show, using the localized Ok caption when none is given.
 */
using Assets.Scripts.Enums;
using UnityEngine;

public class MessageWnd : DefaultWnd
{
    public UILabel TextLabel;

    public void Show(string wndName, string text)
    {
        TextLabel.text = text;
        base.Show(wndName, LangResources.Windows.Ok);
    }

    public void Show(string wndName, string text, string okButton)
    {
        TextLabel.text = text;
        base.Show(wndName, okButton);
    }
}
