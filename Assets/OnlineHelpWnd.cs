/*
 * Shows a localized list of help buttons, each opening a fixed web address, plus a back button and
 * Escape, both of which close the window. Awake labels every button and binds it to a HelpType
 * parsed from its GameObject name. The constructor fills the HelpType-to-address table that clicks
 * look up. Showing and hiding go through Enabled, which also copies the state into the static
 * IsShowing and adds or removes the Escape handler. Closing raises Closed after the window has
 * been hidden.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Localizations;
using UnityEngine;

public class OnlineHelpWnd : MonoBehaviour
{
    public enum HelpType
    {
	    Wiki,
	    Forum,
	    Videos,
	    WebSite,
	    Updates,
	    Facebook,
	    Twitter,
	    Support,
    }

	[SerializeField]
	private UILabel _label;
	[SerializeField]
	private UIButtonAdv _backBtn;
	[SerializeField]
	private List<UIButtonAdv> _buttons;

    /// <summary>
    /// Filled in the constructor with one address for every HelpType member; HelpButtonClicked
    /// indexes it directly.
    /// </summary>
    private readonly Dictionary<HelpType, string> _buttonsActions;

    public event Action Closed;

    public bool Enabled
    {
	    get { return gameObject.activeSelf; }
	    set
	    {
            IsShowing = value;
            gameObject.SetActive(value);
            if (value)
            {
                PlayerInput.Instance.EscapePressed += OnClosed;
            }
            else
            {
                PlayerInput.Instance.EscapePressed -= OnClosed;
            }
	    }
    }

    public static bool IsShowing { get; private set; }

    private void Awake()

    {
        _label.text = Language.Get("OptionsWnd_HELP");
        _backBtn.Label.text = Language.Get("HelpWnd_BACK");
        _backBtn.Clicked += OnClosed;

        foreach (var btn in _buttons)
        {
            var button = btn;
            // A button's GameObject name must spell a HelpType member exactly, or Enum.Parse
            // throws. A button named Forum, for example, gets the label key OnlineHelpWnd_Forum.
            var type = (HelpType)Enum.Parse(typeof (HelpType), button.name);
            button.Label.text = Language.Get(string.Format("OnlineHelpWnd_{0}", type));

            // type is a fresh local on each pass, so every handler keeps its own HelpType.
            btn.Clicked += () => HelpButtonClicked(type);
        }
    }

    private void HelpButtonClicked(HelpType helpType)
    {
        Audio.PlayButtonClick();
	    Application.OpenURL(_buttonsActions[helpType]);
	}

    public OnlineHelpWnd()
    {
        _buttonsActions = new Dictionary<HelpType, string>()
        {
            { HelpType.Wiki, "http://wiki.cubegame.example/wiki/Main_Page" },
            { HelpType.Forum, "http://cubegame.example/forum" },
            { HelpType.Videos, "http://www.youtube.com/user/ExampleCubeGame/feed" },
            { HelpType.WebSite, "http://cubegame.example/" },
            { HelpType.Updates, "http://cubegame.example/content/updates" },
            { HelpType.Facebook, "https://www.facebook.com/examplecubegame" },
            { HelpType.Twitter, "https://twitter.com/ExampleCubeGame" },
            { HelpType.Support, "http://cubegame.example/content/support-form?platform=googleplay" }
        };
    }

    private void OnClosed()
    {
        Audio.PlayButtonClick();
        // Hiding through Enabled removes the Escape subscription before any Closed listener runs.
        Enabled = false;

        if(Closed != null)
        {
            Closed();
        }
    }

    public void Close()
    {
        OnClosed();
    }
}
