/*
 * Runs the game's start menu: it builds the menu, creates helper windows on first use, and drives
 * the online game start from connection to room join. Pressing play subscribes to the multiplayer
 * client's events and may first show a rating prompt before connecting. From there the client's
 * callbacks lead through login, a position dialog, the room join and the game scene load. Each
 * message or dialog window gets a one-shot Closed handler that removes itself when it runs.
 * Failures disconnect, unsubscribe and bring the main buttons back. Most menus hide the main
 * buttons and show the fade overlay.
 */
#region Using Directives

using System;

using Assets.Scripts.Enums;
using Assets.Scripts.Localizations;
using Assets.Scripts.Tools;

using protocol;

using UnityEngine;

using LangResources = Assets.Scripts.Enums.LangResources;

#endregion

public class MainMenu : MonoBehaviour
{
	#region Static Fields

	/// <summary>
	/// Raised when the fade overlay is clicked, and only if at least one listener is attached.
	/// </summary>
	public static event Action FadeClicked;

	#endregion

	#region Fields

	public MessageWnd MessageWndPrefab;

	public DialogWnd DialogWndPrefab;

	public OptionsWnd OptionsWndPrefab;

	public PromoButtons PromoButtonsPrefab;

	public UIButton QuitButtonPrefab;

	public OnlineHelpWnd OnlineHelpWndPrefab;

	/// <summary>
	/// Tween on the dim overlay shown behind windows; its serialized from/to colours are captured
	/// in Awake as the two fade endpoints.
	/// </summary>
	[SerializeField] TweenColor _fadeSprite;

	[SerializeField] UIButtonAdv _playButton;

	[SerializeField] UIButtonAdv _helpButton;

	[SerializeField] UIButtonAdv _rateUsButton;

	[SerializeField] UIButtonAdv _moreButton;

	[SerializeField] UIButtonAdv _optionsButton;

	[SerializeField] UIPopupList _languageList;

	[SerializeField] InputWnd _inputWndPrefab;

	[SerializeField] ProgressBar _progressBarPrefab;

	[SerializeField] Loader _loaderPrefab;

	[SerializeField] UISprite _logoSprite;

	[SerializeField] UIAnchor _mainButtonsAnchor;

	[SerializeField] UILabel _versionLabel;

	[SerializeField] UIInput _serverAddressInput;

	/// <summary>
	/// Dimmed end colour of the overlay; its alpha is overwritten on each SetFadeSpriteState call,
	/// so it carries the last alpha used.
	/// </summary>
	Color _fadeTo;

	Color _fadeFrom;

	private OnlineHelpWnd _onlineHelpWnd;

	/// <summary>
	/// Creates the help window as a child of this object on first access and hooks its Closed event
	/// once, so later reads reuse the same instance.
	/// </summary>
	public OnlineHelpWnd OnlineHelpWnd
	{
		get
		{
			if (_onlineHelpWnd != null)
			{
				return _onlineHelpWnd;
			}

			var go = NGUITools.AddChild(gameObject, OnlineHelpWndPrefab.gameObject);
			_onlineHelpWnd = go.GetComponent<OnlineHelpWnd>();

			_onlineHelpWnd.Closed += OnlineHelpWndOnClosed;

			return _onlineHelpWnd;
		}
	}

	private InputWnd _inputWnd;

	/// <summary>
	/// Created on first access under this object's parent at unit scale; unlike the other windows,
	/// it is not hidden after creation.
	/// </summary>
	private InputWnd InputWnd
	{
		get
		{
			if (_inputWnd == null)
			{
				_inputWnd = Instantiate(_inputWndPrefab) as InputWnd;
				_inputWnd.transform.parent = transform.parent;
				_inputWnd.transform.localScale = Vector3.one;
				_inputWnd.transform.localPosition = Vector3.one;
			}

			return _inputWnd;
		}
	}

	private MessageWnd _messageWnd;

	/// <summary>
	/// Created as a child, pushed to z -150 and disabled until a Show call.
	/// </summary>
	private MessageWnd MessageWnd
	{
		get
		{
			if (_messageWnd == null)
			{
				var go = NGUITools.AddChild(gameObject, MessageWndPrefab.gameObject);
				_messageWnd = go.GetComponent<MessageWnd>();

				_messageWnd.CachedTransform.localPosition = new Vector3(0, 0, -150);
				_messageWnd.Enabled = false;
			}

			return _messageWnd;
		}
	}

	private DialogWnd _dialogWnd;

	private DialogWnd DialogWnd
	{
		get
		{
			if (_dialogWnd == null)
			{
				_dialogWnd = Instantiate(DialogWndPrefab) as DialogWnd;
				_dialogWnd.transform.parent = transform.parent;
				_dialogWnd.transform.localScale = Vector3.one;
			}

			return _dialogWnd;
		}
	}

	private OptionsWnd _optionsWnd;

	/// <summary>
	/// Created inactive on first access; closing it restores the menu and also calls
	/// Audio.PlaySounds.
	/// </summary>
	public OptionsWnd OptionsWnd
	{
		get
		{
			if (_optionsWnd == null)
			{
				_optionsWnd = Instantiate(OptionsWndPrefab) as OptionsWnd;
				_optionsWnd.transform.parent = transform.parent;
				_optionsWnd.transform.localScale = Vector3.one;

				_optionsWnd.Closed += OptionsWndOnClosed;
				_optionsWnd.Closed += Audio.PlaySounds;

				_optionsWnd.gameObject.SetActive(false);
			}

			return _optionsWnd;
		}
	}

	public HelpWnd HelpWndPrefab;

	private Loader _loader;

	/// <summary>
	/// Unlike the other windows, the parent and scale are reapplied on every read, not only when
	/// the loader is created.
	/// </summary>
	public Loader Loader
	{
		get
		{
			if (_loader == null)
			{
				_loader = (Loader)Instantiate(_loaderPrefab);
			}

			_loader.transform.parent = transform.parent;
			_loader.transform.localScale = Vector3.one;
			return _loader;
		}
	}

	ProgressBar _progressBar;

	/// <summary>
	/// Step that RateUs runs after the rating check, either at once or when the rating dialog
	/// closes; it must be set before RateUs is called.
	/// </summary>
	Action _rateUsNextAction;

	#endregion

	/// <summary>
	/// Resets global state, makes sure a multiplayer client object exists, localizes the labels,
	/// starts fading the overlay out and wires every menu button.
	/// </summary>
	void Awake()
	{
		Constants.IsDebugMode = Debug.isDebugBuild;
		Time.timeScale = 1.0f;
		Application.targetFrameRate = 60;

		// Only one client object is created; if one already exists, it is reused.
		if (MultiplayerClient.Instance == null)
		{
			var go = new GameObject("Network");
			go.AddComponent<MultiplayerClient>();
		}

		InitLocalization();

		_playButton.Label.text = LangResources.Common.Play;

		Screen.sleepTimeout = SleepTimeout.SystemSetting;

		Flurry.StartSession();

		// Must run before the first SetFadeSpriteState call, which swaps the tween's endpoints.
		_fadeTo = _fadeSprite.to;
		_fadeFrom = _fadeSprite.from;
		SetFadeSpriteState(false, 0.4f);

		Globals.IsGameMode = false;

		if (ProgressBar.Instance == null)
		{
			Instantiate(_progressBarPrefab);
		}

		_optionsButton.Clicked += OptionsButtonOnClick;
		_moreButton.Clicked += MoreButtonOnClick;
		_playButton.Clicked += WorldMultiplayerButtonClick;
		_helpButton.Clicked += HelpButtonOnClick;
		_rateUsButton.Clicked += RateUsButtonOnClick;

		_languageList.value = Language.CurrentLanguage.ToString();
		EventDelegate.Add(_languageList.onChange, LanguageListValueOnChange);

		// Releases managed garbage and unreferenced assets each time the menu starts.
		GC.Collect();
		Resources.UnloadUnusedAssets();

		UIEventListener.Get(_fadeSprite.gameObject).onClick += (gO) => FadeOnClick();

		// The server address field is kept only in debug builds; submitting it saves the address
		// in OptionsStorage.
		if (Debug.isDebugBuild)
		{
			_serverAddressInput.value = OptionsStorage.AkkaServerAddress;
			EventDelegate.Add(_serverAddressInput.onSubmit, ChangeAkkaServerAddress);
		}
		else
		{
			Destroy(_serverAddressInput.gameObject);
		}

		if (GameObject.Find("MmediaAdAgent") == null)
		{
			Instantiate(Resources.Load("MmediaAdAgent"));
		}

		MmediaAd.Instance().LoadInterstitialAd(false);
	}

	/// <summary>
	/// Runs after Awake, which creates a progress bar from the prefab when none exists, so
	/// ProgressBar.Instance is read here.
	/// </summary>
	void Start()
	{
		_progressBar = ProgressBar.Instance;
		_progressBar.Enabled = false;

		_progressBar.CancelButtonClicked += ProgressBarOnCancelButtonClicked;
		_progressBar.TipsIconClicked += SetProgressBarTip;

		_mainButtonsAnchor.relativeOffset = new Vector2(0, .1f); // hack to fix weird anchoring behaviour
		SetMainButtonsState(true);
	}

	/// <summary>
	/// Removes the client and progress bar handlers so that they stop calling into this destroyed
	/// menu.
	/// </summary>
	void OnDestroy()
	{
		MultiplayerUnsubscribe();
		if (_progressBar != null)
		{
			_progressBar.CancelButtonClicked -= ProgressBarOnCancelButtonClicked;
			_progressBar.TipsIconClicked -= SetProgressBarTip;
		}
	}

	private void InitLocalization()
	{
		_optionsButton.Label.text = Language.Get("MainMenu_OPTIONS");
		_moreButton.Label.text = Language.Get("MainMenu_MORE");
		_helpButton.Label.text = Language.Get("OptionsWnd_HELP");
		_rateUsButton.Label.text = Language.Get("MainMenu_RATE");

		_versionLabel.text = string.Format("{0} {1} ", Language.Get("MainMenu_VERSION"), "1.2.1");
	}

	/// <summary>
	/// Ignores picks of the current language; otherwise it switches the language and relabels every
	/// button, including play.
	/// </summary>
	void LanguageListValueOnChange()
	{
		var newLangCode = LocalizationSettings.GetLanguageEnum(UIPopupList.current.value);

		if (newLangCode == Language.CurrentLanguage)
		{
			return;
		}

		Language.SwitchLanguage(newLangCode);
		InitLocalization();
		_playButton.Label.text = Language.Get("Common_Play");
	}

	private static void OnFadeClicked()
	{
		if (FadeClicked != null)
		{
			FadeClicked();
		}
	}

	private void FadeOnClick()
	{
		OnFadeClicked();
	}

	private void ChangeAkkaServerAddress()
	{
		OptionsStorage.AkkaServerAddress = UIInput.current.value;
	}

	/// <summary>
	/// Keeps the screen awake for the online session, then runs the rating check, which leads to
	/// StartWorldMultiplayer.
	/// </summary>
	private void WorldMultiplayerButtonClick()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		MultiplayerSubscribe();
	    
		Audio.PlayButtonClick();
		SetMainButtonsState(false);

		_rateUsNextAction = StartWorldMultiplayer;
		RateUs();
	}

	void StartWorldMultiplayer()
	{
		SetLoaderState(true);
		MultiplayerClient.Instance.ConnectAndLogin();
	}

	/// <summary>
	/// Runs after the non-ASCII name warning closes and asks for the name again with the maximum
	/// nickname length.
	/// </summary>
	private void EnglishOnlyPlayerMessageWndOnClosed(DefaultWnd.Result result)
	{
		MessageWnd.Closed -= EnglishOnlyPlayerMessageWndOnClosed;

		InputWnd.Show(LangResources.Messages.EnterNameLabel, LangResources.Messages.EnterNameMessage, "Johny", true, LangResources.Windows.Ok,
			LangResources.Windows.Cancel, Globals.MaxNicknameLength);

		InputWnd.Closed += PlayerNameInputWndOnClosed;
	}

	/// <summary>
	/// The left button submits the name and the right button cancels; any other result does nothing
	/// besides removing the handler.
	/// </summary>
	private void PlayerNameInputWndOnClosed(DefaultWnd.Result result, string playerName)
	{
		Audio.PlayButtonClick();

		InputWnd.Closed -= PlayerNameInputWndOnClosed;

		switch (result)
		{
			case DefaultWnd.Result.LeftButton:

				// A non-ASCII name is rejected and the input comes back when the warning closes,
				// so the user can loop until the name is ASCII or they cancel.
				if (!Tools.IsASCIIString(playerName))
				{
					MessageWnd.Show(Language.Get("LangResources.Errors.Error"), Language.Get("LangResources.Messages.EnglishOnly"));
					MessageWnd.Closed += EnglishOnlyPlayerMessageWndOnClosed;
				}
				else
				{
					// An empty name is replaced with the default nickname before it is stored and
					// sent to register.
					if (string.IsNullOrEmpty(playerName))
					{
						playerName = "Johny";
					}
					OptionsStorage.PlayerName = playerName;
					MultiplayerClient.Instance.Register(true, SystemInfo.deviceUniqueIdentifier, OptionsStorage.PlayerName);
				}

				break;
			// Cancel drops the session entirely and restores the main buttons.
			case DefaultWnd.Result.RightButton:
				MultiplayerUnsubscribe();
				MultiplayerClient.Instance.HardDisconnect();
				SetMainButtonsState(true);
				break;
		}
	}

	void MultiplayerOnUserJoinedRoom()
	{
		LoadGameLevel();
	}

	/// <summary>
	/// Tears down the session, hides any open window, detaches the pending one-shot handlers and
	/// then shows a connection error, whose close restores the menu.
	/// </summary>
	void MultiplayerOnConnectionLost()
	{
		MultiplayerUnsubscribe();
		MultiplayerClient.Instance.HardDisconnect();
		HideProgressBar();

		if (_inputWnd != null && _inputWnd.enabled)
		{
			_inputWnd.Hide();
			_inputWnd.Closed -= PlayerNameInputWndOnClosed;
		}

		if (_messageWnd != null && _messageWnd.enabled)
		{
			_messageWnd.Closed -= UpdateGameOnClosed;
			_messageWnd.Closed -= CriticalUpdateGameOnClosed;
			_messageWnd.Closed -= ErrorMessageWndOnClosed;
		}

		if (_dialogWnd != null && _dialogWnd.enabled)
		{
			_dialogWnd.Hide();
			_dialogWnd.Closed -= UpdateGameOnClosed;
			_dialogWnd.Closed -= CriticalUpdateGameOnClosed;
			_dialogWnd.Closed -= MessageWndOnClosed;
		}

		if (Loader.Enabled)
		{
			SetLoaderState(false, false);
		}

		MessageWnd.Show(LangResources.Errors.Error, LangResources.Errors.ErrorConnection);
		MessageWnd.Closed += ConnectionLostWndOnClosed;
	}

	/// <summary>
	/// Optional update: opens the store page and then lets the session go on by restarting the ping
	/// and confirming protocol setup.
	/// </summary>
	private void UpdateGameOnClosed(DefaultWnd.Result btn)
	{
		MessageWnd.Closed -= UpdateGameOnClosed;

		Application.OpenURL("market://details?id=com.example.planetofcubes");

		MultiplayerClient.Instance.StartPing();
		MultiplayerClient.Instance.DoSetupProtocolOk();
	}

	/// <summary>
	/// Required update: opens the store page and ends the session; the main menu comes back only
	/// when the options window is not open over it.
	/// </summary>
	private void CriticalUpdateGameOnClosed(DefaultWnd.Result btn)
	{
		MessageWnd.Closed -= CriticalUpdateGameOnClosed;

		Application.OpenURL("market://details?id=com.example.planetofcubes");

		MultiplayerClient.Instance.HardDisconnect();
		if (!OptionsWnd.IsShowing)
		{
			ShowMainMenu();
		}
	}

	void ShowMainMenu()
	{
		MultiplayerUnsubscribe();

		SetMainButtonsState(true);
		SetLoaderState(false, false);

		StopAllCoroutines();
	}

	/// <summary>
	/// BAD_CREDENTIALS returns early and leaves every subscription in place; other errors
	/// disconnect and show the server message, or a text derived from the error code when the
	/// message is empty.
	/// </summary>
	void MultiplayerOnLoginFailed(ActionError actionError, string message)
	{
		if (actionError == ActionError.BAD_CREDENTIALS)
		{
			return;
		}

		MultiplayerUnsubscribe();
		MultiplayerClient.Instance.UnsubscribeMultiplayer();
		MultiplayerClient.Instance.Disconnect();
		
		MessageWnd.Closed += LoginErrorMessageWndOnClosed;
        MessageWnd.Show(LangResources.Errors.Error, string.IsNullOrEmpty(message) ? MultiplayerClient.Instance.GetErrorLoginMessage(actionError) : message);
	}

	private void MultiplayerOnJoinRoomFail()
	{
		SetLoaderState(false, false);
		MessageWnd.Show(LangResources.Errors.Error, LangResources.Errors.EnterRoomFailed);
		MessageWnd.Closed += ErrorMessageWndOnClosed;
	}

	private void ErrorMessageWndOnClosed(DefaultWnd.Result result)
	{
		MessageWnd.Closed -= ErrorMessageWndOnClosed;

		MultiplayerClient.Instance.Logout();
		MultiplayerClient.Instance.Disconnect();

		ShowMainMenu();
	}

	private void LoginErrorMessageWndOnClosed(DefaultWnd.Result result)
	{
		MessageWnd.Closed -= LoginErrorMessageWndOnClosed;
		if (!OptionsWnd.IsShowing)
		{
			ShowMainMenu();
		}
	}

	private void ConnectionLostWndOnClosed(DefaultWnd.Result result)
	{
		MessageWnd.Closed -= ConnectionLostWndOnClosed;

		SetLoaderState(false, false);

		if (!OptionsWnd.IsShowing)
		{
			SetMainButtonsState(true);
		}
	}

	/// <summary>
	/// After a login succeeds, the loader is hidden and the user picks whether to restore their
	/// last position; the answer goes to MessageWndOnClosed.
	/// </summary>
	void MultiplayerOnLoginOk(int playerId)
	{
		if (Loader.Enabled)
		{
			SetLoaderState(false, false);
		}

		// ask user which location to restore
		DialogWnd.Closed += MessageWndOnClosed;
		DialogWnd.Show(
			LangResources.Messages.YourPosition,
			LangResources.Messages.RestorePosition,
			LangResources.Windows.Yes,
			LangResources.Windows.No);
	}

	private void OnlineHelpWndOnClosed()
	{
		SetMainButtonsState(true);
	}

	/// <summary>
	/// Attaches the four failure handlers that the options window may need; OptionsWndOnClosed
	/// removes the same four.
	/// </summary>
	private void OptionsButtonOnClick()
	{
		Audio.PlayButtonClick();
		SetMainButtonsState(false);
		SetFadeSpriteState(true, 0.6f);
		OptionsWnd.Enabled = true;

		MultiplayerClient.Instance.RegisterFailed += OnRegisterFailed;
		MultiplayerClient.Instance.LoginFailed += MultiplayerOnLoginFailed;
		MultiplayerClient.Instance.ConnectionLost += MultiplayerOnConnectionLost;
		MultiplayerClient.Instance.SetupProtocolFail += SetupProtocolFail;
	}

	private void OptionsWndOnClosed()
	{
		Audio.PlayButtonClick();
		SetMainButtonsState(true);

		MultiplayerClient.Instance.RegisterFailed -= OnRegisterFailed;
		MultiplayerClient.Instance.LoginFailed -= MultiplayerOnLoginFailed;
		MultiplayerClient.Instance.ConnectionLost -= MultiplayerOnConnectionLost;
		MultiplayerClient.Instance.SetupProtocolFail -= SetupProtocolFail;
	}

	private void MoreButtonOnClick()
	{
		Audio.PlayButtonClick();

		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper");
	}

    private void RateUsButtonOnClick()
    {
        Application.OpenURL("market://details?id=com.example.planetofcubes&reviewId=0");
    }

	private void HelpButtonOnClick()
	{
		Audio.PlayButtonClick();
		SetMainButtonsState(false);
		SetFadeSpriteState(true, 0.6f);
		OnlineHelpWnd.Enabled = true;
	}

	/// <summary>
	/// Leaves the map, ends the session and reloads the menu scene instead of returning to the
	/// buttons in place.
	/// </summary>
	private void ProgressBarOnCancelButtonClicked()
	{
		MultiplayerClient.Instance.LeaveMap();
		MultiplayerClient.Instance.Logout();
		MultiplayerClient.Instance.Disconnect();
		Application.LoadLevel(Scene.Menu.ToString());
	}

	private void EscapeButtonOnClick()
	{
		Audio.PlayButtonClick();
		ShowQuitDialog();
	}

	private void ShowQuitDialog()
	{
		SetMainButtonsState(false);
		DialogWnd.Show(Language.Get("MainMenu_WANTEXIT"), null, Language.Get("Common_YES"), Language.Get("Common_NO"));
		DialogWnd.Closed += QuitDialogWndOnClosed;
	}

	/// <summary>
	/// Yes quits the application and No brings the menu back.
	/// </summary>
	private void QuitDialogWndOnClosed(DefaultWnd.Result result)
	{
		Audio.PlayButtonClick();
		DialogWnd.Closed -= QuitDialogWndOnClosed;
		switch (result)
		{
			case DefaultWnd.Result.LeftButton:
				Application.Quit();
				break;
			case DefaultWnd.Result.RightButton:
				SetMainButtonsState(true);
				break;
			// Any result other than the two buttons throws.
			default:
				throw new ArgumentOutOfRangeException("result");
		}
	}

	/// <summary>
	/// Shows or hides the logo, version, play button and button anchor together; showing also fades
	/// the overlay out.
	/// </summary>
	private void SetMainButtonsState(bool state)
	{
		_mainButtonsAnchor.gameObject.SetActive(state);
		_playButton.gameObject.SetActive(state);
		_logoSprite.gameObject.SetActive(state);
		_versionLabel.gameObject.SetActive(state);

		if (Debug.isDebugBuild)
		{
			_serverAddressInput.gameObject.SetActive(state);
		}

		if (state)
		{
			SetFadeSpriteState(false, 0.4f);
		}

		// Escape opens the quit dialog only while the main buttons are visible, and hiding them
		// detaches it again.
		if (state)
		{
			PlayerInput.Instance.EscapePressed += EscapeButtonOnClick;
		}
		else
		{
			PlayerInput.Instance.EscapePressed -= EscapeButtonOnClick;
		}
	}

	/// <summary>
	/// Toggles the loader and, unless withFade is false, fades the overlay with it; the optional
	/// action runs 0.1 s after the fade tween's duration.
	/// </summary>
	private void SetLoaderState(bool state, bool withFade = true, Action action = null,
		float alpha = 0.4f)
	{
		Loader.Enabled = state;

		if (withFade)
		{
			SetFadeSpriteState(state, alpha);
		}

		if (action != null)
		{
			this.DelayedStart(action, _fadeSprite.duration + 0.1f);
		}
	}

	/// <summary>
	/// Sets the alpha of the dim colour, then plays the tween from clear to dim when showing or
	/// from dim to clear when hiding. For example, state true with alpha 0.6 fades the overlay up
	/// to 60% opacity.
	/// </summary>
	private void SetFadeSpriteState(bool state, float alpha = 0.4f, Action action = null)
	{
		_fadeTo = new Color(_fadeTo.r, _fadeTo.g, _fadeTo.b, alpha);

		if (state)
		{
			_fadeSprite.to = _fadeTo;
			_fadeSprite.from = _fadeFrom;
			_fadeSprite.ResetToBeginning();
			_fadeSprite.Play(true);
		}
		else
		{
			_fadeSprite.to = _fadeFrom;
			_fadeSprite.from = _fadeTo;
			_fadeSprite.ResetToBeginning();
			_fadeSprite.Play(true);
		}

		// With an action, the progress bar is set to 5 after 0.3 s, and the action runs once the
		// fade has finished.
		if (action != null)
		{
			this.DelayedStart(() => _progressBar.SetProgress(5), 0.3f);

			this.DelayedStart(action, _fadeSprite.duration + 0.1f);
		}
	}

	/// <summary>
	/// Pauses the ping and shows an update notice whose close handler matches the urgency; other
	/// urgency values only stop the ping.
	/// </summary>
	private void SetupProtocolFail(Constants.ClientUpdateUrgency errorId)
	{
		MultiplayerClient.Instance.StopPing();

		switch (errorId)
		{
			case Constants.ClientUpdateUrgency.UpdateAvailable:
				MessageWnd.Closed += UpdateGameOnClosed;
				MessageWnd.Show(Language.Get("MainMenu_UPDATE_AVAILABLE"),
					LangResources.Messages.UpdateAvailable,
					Language.Get("MainMenu_DOWNLOAD"));
				break;
			case Constants.ClientUpdateUrgency.CriticalUpdateAvailable:
				MessageWnd.Closed += CriticalUpdateGameOnClosed;
				MessageWnd.Show(Language.Get("MainMenu_UPDATE_AVAILABLE"),
					LangResources.Messages.CriticalUpdateAvailable,
					Language.Get("MainMenu_DOWNLOAD"));
				break;
		}
	}

	/// <summary>
	/// Detaches itself first, so each registration attempt handles at most one failure unless the
	/// NICKNAME_EXISTS case attaches it again.
	/// </summary>
	private void OnRegisterFailed(ActionError actionError)
	{
		MultiplayerClient.Instance.RegisterFailed -= OnRegisterFailed;

		// Outside the options window, closing the error message returns to the main menu.
		if (!OptionsWnd.IsShowing)
		{
			MessageWnd.Closed += ReturnToMainMenu;
		}

		//ignore USERNAME_EXIST
		if (actionError != ActionError.NICKNAME_EXISTS)
		{
			OptionsStorage.PlayerName = string.Empty;
		}

		SetLoaderState(false);

		// The stored name is cleared for every error except NICKNAME_EXISTS, and the loader is
		// hidden along with the overlay.
		switch (actionError)
		{
			// A taken nickname is not an error message: the return handler is removed, and
			// registration is retried with a server-chosen name inside options or with a name
			// typed into the input window.
			case ActionError.NICKNAME_EXISTS:

				MessageWnd.Closed -= ReturnToMainMenu;

				MultiplayerClient.Instance.RegisterFailed += OnRegisterFailed;

				if (OptionsWnd.IsShowing)
				{
					MultiplayerClient.Instance.RegisterWithNewNickname(true, SystemInfo.deviceUniqueIdentifier);
				}
				else
				{
					ShowInputNameDialog();
				}


				break;
			case ActionError.INVALID_NICKNAME:
				MessageWnd.Show(LangResources.Errors.Error, string.Format(LangResources.Errors.InvalidUsername, Globals.MinNicknameLength, Globals.MaxNicknameLength));
				break;
			case ActionError.ACTION_UNSUPPORTED:
				MessageWnd.Show(LangResources.Errors.Error, Language.Get("ActionError.USERNAME_EXISTS"));
				break;
			case ActionError.INVALID_DEVICE_ID:
				MessageWnd.Show(LangResources.Errors.Error, Language.Get("ActionError.INVALID_DEVICE_ID"));
				break;
			case ActionError.BAD_WORD:
				MessageWnd.Show(LangResources.Errors.Error, LangResources.Errors.ErrorLoginBadWord);
				break;
			case ActionError.INTERNAL_SERVER:
				MessageWnd.Show(LangResources.Errors.Error, Language.Get("ActionError.INTERNAL_SERVER"));
				break;

			// An unhandled error code returns to the menu first and then throws.
			default:
				ReturnToMainMenu(DefaultWnd.Result.LeftButton);
				throw new NotImplementedException(actionError + " error handling is not implemented");
		}
	}

	void ShowInputNameDialog()
	{
		SetFadeSpriteState(true);
		InputWnd.Show(LangResources.Messages.EnterNameLabel, LangResources.Messages.EnterNameMessage, "Johny", true, LangResources.Windows.Ok, LangResources.Windows.Cancel);
		InputWnd.Closed += PlayerNameInputWndOnClosed;
	}

	private void ReturnToMainMenu(DefaultWnd.Result result)
	{
		MessageWnd.Closed -= ReturnToMainMenu;

		MultiplayerClient.Instance.HardDisconnect();
		ShowMainMenu();
	}

	void JoinRoom(bool spawnInSpawnZone)
	{
		SetLoaderState(true, true, null, 1f);
		MultiplayerClient.Instance.JoinRoom(spawnInSpawnZone);
	}

	/// <summary>
	/// Yes (left button) restores the saved position, so only other results spawn in the spawn
	/// zone.
	/// </summary>
	private void MessageWndOnClosed(DefaultWnd.Result result)
	{
		DialogWnd.Closed -= MessageWndOnClosed;

		JoinRoom(result != DefaultWnd.Result.LeftButton);
	}

	/// <summary>
	/// Puts the next tip on the bar, restarts its progress at 10 and loads the empty scene
	/// asynchronously at the end of the frame.
	/// </summary>
	void LoadGameLevel()
	{
		SetProgressBarTip();

		_progressBar.Reset();
		_progressBar.SetProgress(_progressBar.Progress + 10);

		this.DelayedStart(() => Application.LoadLevelAsync(Scene.Empty.ToString()), new WaitForEndOfFrame());
	}

	void SetProgressBarTip()
	{
		var tipText = Tools.GetNextTip();
		_progressBar.TipText = tipText;
	}

	/// <summary>
	/// Attaches every client handler that the play flow needs; it does nothing when no client
	/// instance exists.
	/// </summary>
	void MultiplayerSubscribe()
	{
		if (MultiplayerClient.Instance == null)
		{
			return;
		}

		MultiplayerClient.Instance.SetupProtocolFail += SetupProtocolFail;
		MultiplayerClient.Instance.RegisterFailed += OnRegisterFailed;
		MultiplayerClient.Instance.PopupMessage += OnPopupMessage;

		MultiplayerClient.Instance.LoginOk += MultiplayerOnLoginOk;
		MultiplayerClient.Instance.LoginFailed += MultiplayerOnLoginFailed;
		MultiplayerClient.Instance.ConnectionLost += MultiplayerOnConnectionLost;

		MultiplayerClient.Instance.RoomJoined += MultiplayerOnUserJoinedRoom;
		MultiplayerClient.Instance.RoomJoinFailed += MultiplayerOnJoinRoomFail;	
	}

	/// <summary>
	/// Removes the same eight handlers that MultiplayerSubscribe attaches.
	/// </summary>
	void MultiplayerUnsubscribe()
	{
		if (MultiplayerClient.Instance == null)
		{
			return;
		}

		MultiplayerClient.Instance.SetupProtocolFail -= SetupProtocolFail;
		MultiplayerClient.Instance.RegisterFailed -= OnRegisterFailed;
		MultiplayerClient.Instance.PopupMessage -= OnPopupMessage;

		MultiplayerClient.Instance.LoginOk -= MultiplayerOnLoginOk;
		MultiplayerClient.Instance.LoginFailed -= MultiplayerOnLoginFailed;

		MultiplayerClient.Instance.RoomJoined -= MultiplayerOnUserJoinedRoom;
		MultiplayerClient.Instance.RoomJoinFailed -= MultiplayerOnJoinRoomFail;

		MultiplayerClient.Instance.ConnectionLost -= MultiplayerOnConnectionLost;
	}

	void OnPopupMessage(string message)
	{
		MessageWnd.Show(LangResources.Messages.Warning, message);
	}

	void HideProgressBar()
	{
		if (_progressBar != null && _progressBar.Enabled)
		{
			_progressBar.Enabled = false;
			_progressBar.Reset();
		}
	}

	/// <summary>
	/// Counts play presses while the game is unrated and shows the rating dialog when the count
	/// reaches RateUsPeriod. For example, with 4 games counted and a period of 5, the count becomes
	/// 5, is reset to 0 and the dialog opens. In every other case the next action runs at once.
	/// </summary>
	void RateUs()
	{
		Logger.Log("RateUs: rated: " + OptionsStorage.IsRated +
			"; games: " + OptionsStorage.GamesStarted +
			"; period: " + OptionsStorage.RateUsPeriod);

		if (!OptionsStorage.IsRated)
		{
			var newGamesStarted = OptionsStorage.GamesStarted + 1;
			OptionsStorage.GamesStarted = newGamesStarted;
			if (newGamesStarted >= OptionsStorage.RateUsPeriod)
			{
				OptionsStorage.GamesStarted = 0;
				DialogWnd.Closed += RateUsClosed;
				// The buttons are hidden 0.2 s later.
				this.DelayedStart(() => SetMainButtonsState(false), 0.2f);
				DialogWnd.Show(Language.Get("Game_REVIEWGAME"), string.Format(LangResources.Messages.RateUsMessage, "Planet of Cubes", "Google Play"),
					Language.Get("Game_REVIEWNOW"), Language.Get("Game_LATER"));
			}
			else _rateUsNextAction();
		}
		else _rateUsNextAction();
	}

	/// <summary>
	/// The pending next action runs first and whatever the answer is; after that, Review marks the
	/// game rated and opens the store page.
	/// </summary>
	void RateUsClosed(DefaultWnd.Result result)
	{
		DialogWnd.Closed -= RateUsClosed;
	    _rateUsNextAction();
		switch (result)
		{
			case DefaultWnd.Result.LeftButton:
				Logger.LogForcibly("Setting IsRated = true");
				OptionsStorage.IsRated = true;
				Application.OpenURL("market://details?id=com.example.planetofcubes&reviewId=0");
				break;
			// Later sets the period to 20 more play presses before the next prompt.
			case DefaultWnd.Result.RightButton:
				OptionsStorage.RateUsPeriod = 20;
				break;
		}
	}
}
