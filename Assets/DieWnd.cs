/*
 * A death window with respawn and quit buttons. Clicking either button plays a click sound and
 * raises Closed with the matching Result, but the window stays up until the caller calls Close.
 * The static IsShowing flag follows every visibility change.
 */
using System;

using UnityEngine;

public class DieWnd : MonoBehaviour
{
    public UISprite Background;

    public UIButtonAdv RespawnBtn;

    public UIButtonAdv QuitBtn;

    public UILabel DieLbl;

    public event Action<Result> Closed;

    public static bool IsShowing { get; private set; }

    private void Awake()
    {
        QuitBtn.Clicked += QuitBtnOnClick;
        RespawnBtn.Clicked += RespawnBtnOnClick;
        // Starts hidden until Show is called.
        Visible = false;
    }

    private void RespawnBtnOnClick()
    {
        OnClosed(Result.Respawn);
    }

    private void QuitBtnOnClick()
    {
        OnClosed(Result.QuitToTitle);
    }

    private void OnClosed(Result result)
    {
        Audio.PlayButtonClick();

        if (Closed != null)
            Closed(result);
    }

    private bool Visible
    {
        set
        {
            gameObject.SetActive(value);
            IsShowing = value;
        }
    }

    public void Show()
    {
        Visible = true;
    }

    public void Close()
    {
        Visible = false;
    }

    public enum Result
    {
        Respawn,
        QuitToTitle
    }
}
