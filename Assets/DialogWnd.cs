/*
 * Extends DefaultWnd with an optional message and delimiter. A null or empty message hides both;
 * otherwise both are shown with the text before the base Show lays out the window.
 */
using static Assets.Scripts.Enums.LangResources;
using Assets.Scripts.Multiplayer;

public class DialogWnd : DefaultWnd
{
    public UILabel Message;
    public UISprite Delimiter;

    public void Show(string label, string message)
    {
        Show(label, message, Windows.Ok, Windows.Cancel);
    }

    public void Show(string label, string message, string leftBtn, string rightBtn)
    {
        if (Message != null)
        {
            // Delimiter is used whenever Message is assigned, so both must be set together.
            if (string.IsNullOrEmpty(message))
            {
                Message.gameObject.SetActive(false);
                Delimiter.gameObject.SetActive(false);
            }
            else
            {
                Message.text = message;
                Message.gameObject.SetActive(true);
                Delimiter.gameObject.SetActive(true);
            }
        }

        base.Show(label, leftBtn, rightBtn);
    }
}
