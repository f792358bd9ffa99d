/*
 * In-game pause menu: each button plays a click sound and raises Closed with a Result telling the
 * owner what to do next; the window does not hide itself. The players-list button is wired only in
 * multiplayer and destroyed otherwise. The first time the menu is shown, a coroutine lays out the
 * button table and sizes the background to fit it.
 */
using System;
using System.Collections;
using Assets.Scripts.Localizations;
using Assets.Scripts.Multiplayer;
using UnityEngine;

public class GameMenuWnd : MonoBehaviour
{
    public UIButtonAdv BackToGameBtn;

    public UISprite Background;

    public UITable Content;

    public UIButtonAdv PlayersListBtn;

    public UIButtonAdv QuitBtn;

    public UIButtonAdv OptionsBtn;

    public event Action<Result> Closed;

    public bool Enabled
    {
        get
        {
            return gameObject.activeSelf;
        }
        set
        {
            gameObject.SetActive(value);
            // IsShowing is static, so other code can check the menu state without a reference to
            // the window.
            IsShowing = value;
            // The layout pass runs only until it completes once; later shows reuse the computed
            // size.
            if (value && _recalculated == false)
            {
                StartCoroutine(Recalc());
            }
        }
    }

    public static bool IsShowing { get; private set; }

    public int Border = 7;

    private bool _recalculated;

    public enum Result
    {
        BackToGame,
        PlayersList,
        Options,
        QuitToTitle
    };

    private void Awake()
    {
        if (Globals.IsMultiplayerMode)
        {
            PlayersListBtn.Clicked += PlayersListBtnOnClick;
        }
        else
        {
            // Unity defers Destroy to the end of the frame, so the label assignment below still
            // reaches this button.
            Destroy(PlayersListBtn.gameObject);
        }
        BackToGameBtn.Clicked += OnBackToGameBtnClick;
        QuitBtn.Clicked += QuitBtnOnClick;
        OptionsBtn.Clicked += OptionsBtnOnClick;

        QuitBtn.Label.text = Language.Get("GameMenuWnd_QUIT_TITLE");
        OptionsBtn.Label.text = Language.Get("MainMenu_OPTIONS");
        BackToGameBtn.Label.text = Language.Get("GameMenuWnd_BACK_GAME");
        PlayersListBtn.Label.text = Language.Get("GameMenuWnd_PLAYERS_LIST");
        Content.transform.Find("0.Label").GetComponent<UILabel>().text = Language.Get("GameMenuWnd_GAME_MENU");
    }

    private void OnBackToGameBtnClick()
    {
        OnClosed(Result.BackToGame);
    }

    private void OnClosed(Result result)
    {
        Audio.PlayButtonClick();
        if (Closed != null)
        {
            Closed(result);
        }
    }

    private void PlayersListBtnOnClick()
    {
        OnClosed(Result.PlayersList);
    }

    private void QuitBtnOnClick()
    {
        OnClosed(Result.QuitToTitle);
    }

    private void OptionsBtnOnClick()
    {
        OnClosed(Result.Options);
    }

    private IEnumerator Recalc()
    {
        // Each yield waits one frame: first before Reposition, then before measuring bounds, so
        // the measurement sees the repositioned content.
        yield return null;
        Content.Reposition();
        yield return null;
        // Example: content bounds 120 high with Border 7 give a background 127 tall; the width is
        // kept.
        float height = NGUIMath.CalculateRelativeWidgetBounds(Content.transform).size.y + Border;
        Background.SetVector2Scale(Background.width, height);
        _recalculated = true;
    }

    /// <summary>
    /// Closing from outside behaves like the back-to-game button, click sound included.
    /// </summary>
    public void Close()
    {
        OnClosed(Result.BackToGame);
    }
}
