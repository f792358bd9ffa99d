/*
 * Builds the options screen: three tabbed groups of settings rows, where each row is an
 * OptionWndItem with an icon, a localized name and a value widget. Every row reads from and writes
 * to OptionsStorage. Each click or slider handler changes one stored value and then calls Init,
 * which reloads all rows from storage, so the screen matches what is stored. A username change
 * goes through a lazily created input window and a multiplayer nickname request, a skin change
 * goes through a lazily created skin list, and errors appear in a lazily created message window.
 * Most handlers return early while DefaultWnd.IsShowing is true, so rows ignore input while such a
 * dialog is open.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Enums;
using Assets.Scripts.Localizations;
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Tools;
using UnityEngine;
using protocol;

[RequireComponent(typeof(BoxCollider))]
public class OptionWndItem : MonoBehaviour
{
    public GameObject Value;
    public UISprite Icon;
    public UILabel Label;
    public bool ChangeColliderSize = true;
    private bool _enabled;
    private BoxCollider _collider;

    /// <summary>
    /// Grey used for every part of a disabled row; enabled rows use plain white.
    /// </summary>
    private readonly Color _disabledColor = new Color(0.5f, 0.5f, 0.5f, 1);
    private readonly Color _enabledColor = new Color(1, 1, 1, 1);

    public event Action Clicked;

    public string Name
    {
        get
        {
            return Label.text;
        }
        set
        {
            Label.text = value;

            if (!ChangeColliderSize)
            {
                return;
            }

            // The label size is multiplied by the label's local scale to get its drawn size. The
            // width then covers the icon, the gap to the label and the label itself: with a
            // 40-wide icon and a 100-wide label at x = 50, the gap is 10 and the collider is 150
            // wide.
            var size = Label.GetVector2Scale();
            var scale = Label.cachedTransform;
            size.x *= scale.localScale.x;
            size.y *= scale.localScale.y;
            var labelOffset = Mathf.Abs(scale.localPosition.x) - Icon.width;
            Collider.size = new Vector2(size.x + Icon.width + labelOffset, Icon.height);
            // Centring at half the width and minus half the height makes the box extend right and
            // down from the row's origin, e.g. (75, -20) for a 150 by 40 box.
            Collider.center = new Vector3(Collider.size.x * 0.5f, Collider.size.y * -0.5f);
        }
    }

    public bool Enabled
    {
        get { return _enabled; }
        set
        {
            _enabled = value;
            
            // The value widget is tinted too, through SetValueColor, which uses a sprite if there
            // is one and otherwise a label.
            var color = value ? _enabledColor : _disabledColor;
            Icon.color = color;
            Label.color = color;
            SetValueColor(color);
        }
    }

    /// <summary>
    /// Picks the widget by the runtime type of value: a Skin goes to a PlayerIcon, a string sets
    /// label text, an int or float sets a slider position, a bool shows the localized enabled or
    /// disabled text, and any other type throws ArgumentException. While the component itself is
    /// disabled, the method returns without changing anything.
    /// </summary>
    public virtual void SetValue<T>(T value)
    {
        if (!enabled)
            return;
        if (value is Skin)
        {
            var ic = Value.GetComponent<PlayerIcon>();
            // The cast goes through object because a generic T cannot be cast straight to Skin.
            ic.Init((Skin)(object)value);
        }
        else if (value is string)
        {
            Value.GetComponent<UILabel>().text = value.ToString();
        }
        else if (value is float || value is int)
        {
            // Slider values are fractions from 0 to 1; Init converts stored settings to that range
            // before calling this.
            Value.GetComponent<UISlider>().value = Convert.ToSingle(value);
        }
        else if (value is bool)
        {
            bool isEnabled = Convert.ToBoolean(value);
            Value.GetComponent<UILabel>().text = isEnabled
                                                       ? Language.Get("OptionWndItem_ENABLED")
                                                       : Language.Get("OptionWndItem_DISABLED");
        }
        else
        {
            throw new ArgumentException("Invalid type of parameter");
        }
    }

    private void SetValueColor(Color color)
    {
        var s = Value.GetComponent<UISprite>();

        if (s != null)
        {
            s.color = color;
        }
        else
        {
            var label = Value.GetComponent<UILabel>();
            if (label)
            {
                label.color = color;
            }
        }
    }

    /// <summary>
    /// NGUI delivers a click on the row's collider as an OnClick message, which is passed on to
    /// Clicked.
    /// </summary>
    private void OnClick()
    {
        OnClicked();
    }

    private void OnClicked()
    {
        if (Clicked != null)
        {
            Clicked();
        }
    }

    public BoxCollider Collider
    {
        get
        {
            // Caches the component's collider as a BoxCollider on first read; RequireComponent on
            // the class makes sure one is present.
            return _collider != null ? _collider : _collider = collider as BoxCollider;
        }
        set { _collider = value; }
    }
}

public class OptionsWnd : MonoBehaviour
{
    public UILabel OptionLabel;
    public UIButtonAdv BackBtn;
    public UISprite Background;
    public enum OptionsGroupType: byte
    {
        Multiplayer,
        GraphicsAndSound,
        Controls
    }

    public GameObject MultiplayerGroup;
    public UILabel MultiplayerGroupLabel;
    public UIButtonAdv MultiplayerGroupBtn;
    public OptionWndItem Skin;
    public OptionWndItem Username;

    public GameObject GraphicsAndSoundGroup;
    public UILabel GraphicsAndSoundGroupLabel;
    public UIButtonAdv GraphicsAndSoundGroupBtn;
    public OptionWndItem Sound;
    public OptionWndItem ChunkLoadRadius;
    [SerializeField]
    private OptionWndItem _enableClouds;
    public OptionWndItem DarkAreaBrightness;
    public OptionWndItem LockScreenOrientation;

    public GameObject ControlsGroup;
    public UILabel ControlsGroupLabel;
    public UIButtonAdv ControlsGroupBtn;
    public OptionWndItem InvertYAxis;
    public OptionWndItem Help;
    public OptionWndItem SplitControls;
    public OptionWndItem AutoJump;
    public OptionWndItem HideMovePad;

    public InputWnd InputWndPrefab;
    public MessageWnd MessageWndPrefab;
    public SkinListWnd SkinListWndPrefab;

    private InputWnd _inputWnd;
    private SkinListWnd _skinListWnd;
    private MessageWnd _messageWnd;

    /// <summary>
    /// Maps each tab to its content GameObject and its tab button; OptionsGroupBtnOnClicked walks
    /// this map to show one group and select its button.
    /// </summary>
    private Dictionary<OptionsGroupType, Assets.Scripts.Tools.Tuple<GameObject, UIButtonAdv>> _optionsGroups;

    /// <summary>
    /// Nickname waiting for the server's answer; OnChangeNicknameOk stores it as PlayerName.
    /// </summary>
    private string _newUserNickname = string.Empty;

    public event Action Closed;

    private MessageWnd MessageWnd
    {
        get
        {
            if (_messageWnd == null)
            {
                // Created as a child of this window, then moved under this window's parent with
                // unit scale and placed at z = -150.
                _messageWnd =
                    NGUITools.AddChild(gameObject, MessageWndPrefab.gameObject).GetComponent<MessageWnd>();
                _messageWnd.transform.parent = transform.parent;
                _messageWnd.transform.localScale = Vector3.one;
                _messageWnd.CachedTransform.localPosition = new Vector3(0, 0, -150);
            }
            return _messageWnd;
        }
    }

    public bool Enabled
    {
        get { return gameObject.activeSelf; }
        // Setting Enabled also records IsShowing, resets the view to the Multiplayer tab without a
        // click sound, and adds or removes the Escape handler that closes the window.
        set
        {
            IsShowing = value;
            gameObject.SetActive(value);
            OptionsGroupBtnOnClicked(OptionsGroupType.Multiplayer, false);   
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

    public InputWnd InputWnd
    {
        get
        {
            if (_inputWnd == null)
            {
                // InputWnd and SkinListWnd are both built on first access as siblings of this
                // window under its parent, at z = -380.
                _inputWnd =
                    NGUITools.AddChild(transform.parent.gameObject, InputWndPrefab.gameObject).GetComponent<InputWnd>();
                _inputWnd.transform.localPosition = new Vector3(0, 0, -380);
            }
            return _inputWnd;
        }
    }

    public SkinListWnd SkinListWnd
    {
        get
        {
            if (_skinListWnd == null)
            {
                _skinListWnd =
                    NGUITools.AddChild(transform.parent.gameObject, SkinListWndPrefab.gameObject)
                             .GetComponent<SkinListWnd>();
                _skinListWnd.transform.localPosition = new Vector3(0, 0, -380);
                // The list is filled once, with every member of the Skin enum.
                _skinListWnd.Init((Skin[])Enum.GetValues(typeof(Skin)));
            }
            return _skinListWnd;
        }
    }

    private void Awake()
    {
        _optionsGroups =
            new Dictionary<OptionsGroupType, Assets.Scripts.Tools.Tuple<GameObject, UIButtonAdv>>()
                {
                    { OptionsGroupType.Multiplayer, new Assets.Scripts.Tools.Tuple<GameObject, UIButtonAdv>(MultiplayerGroup, MultiplayerGroupBtn)}, 
                    { OptionsGroupType.GraphicsAndSound, new Assets.Scripts.Tools.Tuple<GameObject, UIButtonAdv>(GraphicsAndSoundGroup, GraphicsAndSoundGroupBtn)}, 
                    { OptionsGroupType.Controls, new Assets.Scripts.Tools.Tuple<GameObject, UIButtonAdv>(ControlsGroup, ControlsGroupBtn)}
                };

        // Ten slider steps make brightness snap to positions 0, 1/9, ... 1, which Init labels 1 to
        // 10.
        DarkAreaBrightness.Value.GetComponent<UISlider>().numberOfSteps = 10;
    }

    void Start()
    {
        // Init runs before the handlers are attached, so rows first show the stored values.
        Init();

        BackBtn.Clicked += BackBtnOnClick;
        // In game mode the name and skin rows are greyed out and get no click handlers, so they
        // cannot be changed there.
        if(Globals.IsGameMode)
        {
            Username.Enabled = false;
            Skin.Enabled = false;
        }
        else
        {
            Username.Clicked += UsernameOnClick;
            Skin.Clicked += SkinOnClick;
        }
        InvertYAxis.Clicked += InvertYAxisOnClick;
        Sound.Clicked += EnableSoundOnClick;
	    Help.Clicked += HelpOnClick;
        MultiplayerGroupBtn.Clicked += () => OptionsGroupBtnOnClicked(OptionsGroupType.Multiplayer);
	    GraphicsAndSoundGroupBtn.Clicked += () => OptionsGroupBtnOnClicked(OptionsGroupType.GraphicsAndSound);
        ControlsGroupBtn.Clicked += () => OptionsGroupBtnOnClicked(OptionsGroupType.Controls);
	    AutoJump.Clicked += AutoJumpOnClicked;
        _enableClouds.Clicked += EnableCloudsOnClicked;
        EventDelegate.Add(DarkAreaBrightness.Value.GetComponent<UISlider>().onChange, DarkAreaBrightnessInputOnChange);

        OptionLabel.text = Language.Get("OptionsWnd_OPTIONS");
        BackBtn.Label.text = Language.Get("SinglePlayerWnd_BACK");
        MultiplayerGroupLabel.text = Language.Get("OptionsWnd_MULTIPLAYER");
        ControlsGroupLabel.text = Language.Get("OptionsWnd_CONTROL");
        GraphicsAndSoundGroupLabel.text = Language.Get("OptionsWnd_GRAPHICS");

        LockScreenOrientation.Clicked += LockScreenOrientationOnClicked;
        LockScreenOrientation.Name = Language.Get("OptionsWnd_LockScreenOrientation");

        Help.Name = Language.Get("OptionsWnd_LEFTHANDED");

        SplitControls.Name = Language.Get("OptionsWnd_SLITCONTROLS");
        SplitControls.Clicked += SplitControlsOnClick;
        HideMovePad.Name = Language.Get("OptionsWnd_HideMovePad");
        HideMovePad.Clicked += HideMovePadOnClicked;

        Username.Name = Language.Get("OptionsWnd_USERNAME");
        Skin.Name = Language.Get("OptionsWnd_SKIN");
        InvertYAxis.Name = Language.Get("OptionsWnd_INVERTY");
        Sound.Name = Language.Get("OptionsWnd_ENABLE_SOUND");
        ChunkLoadRadius.Name = Language.Get("OptionsWnd_CHUNK_LOAD_RADIUS");
        AutoJump.Name = Language.Get("OptionsWnd_AutoJump");
        _enableClouds.Name = Language.Get("OptionsWnd_EnableClouds");
        DarkAreaBrightness.Name = Language.Get("OptionsWnd_DarkAreaBrightness");
        // Reading SkinListWnd here creates the list at startup; it stays hidden until the skin row
        // is clicked.
        SkinListWnd.Enabled = false;

        // With a maximum radius of 1 there is nothing to choose, so the row is destroyed. Once
        // Unity has destroyed it, the truth test on ChunkLoadRadius in Init skips the row.
        if(OptionsStorage.MaxChunkRadius == 1)
        {
            Destroy(ChunkLoadRadius.gameObject);
        }
        else
        {
            EventDelegate.Add(ChunkLoadRadius.Value.GetComponent<UISlider>().onChange, ChunkLoadRadiusInputOnChange);
        }
    }

    /// <summary>
    /// Copies every stored setting into its row; handlers call this after each change so that every
    /// row keeps matching OptionsStorage.
    /// </summary>
    private void Init()
    {
        Username.SetValue(OptionsStorage.PlayerName);
        Skin.SetValue((Skin)OptionsStorage.Skin);
        InvertYAxis.SetValue(OptionsStorage.InvertYAxis);
        if(ChunkLoadRadius)
        {
            // Radius 1..MaxChunkRadius maps to slider positions 0..1: with MaxChunkRadius 5 and
            // radius 3 the slider sits at (3 - 1) / 4 = 0.5. Setting numberOfSteps to
            // MaxChunkRadius gives one slider step per radius, and the side label shows the radius
            // itself.
            ChunkLoadRadius.SetValue((OptionsStorage.ChunkletLookRadius - 1f) / (OptionsStorage.MaxChunkRadius - 1));
            ChunkLoadRadius.Value.GetComponent<UISlider>().numberOfSteps = OptionsStorage.MaxChunkRadius;
            ChunkLoadRadius.transform.FindChild("ValueLabel").GetComponent<UILabel>().text = OptionsStorage.ChunkletLookRadius.ToString();
        }
        // The bool test is Unity's object check, so a missing or destroyed row is skipped.
        if(Sound)
        {
            Sound.SetValue(OptionsStorage.IsSoundEnabled);
        }
        Help.SetValue(OptionsStorage.IsLeftHandedMode);
        SplitControls.SetValue(OptionsStorage.IsSplitControlMode);
        LockScreenOrientation.SetValue(OptionsStorage.LockScreenOrientation);
        HideMovePad.SetValue(OptionsStorage.HideMovePad);
        AutoJump.SetValue(OptionsStorage.Autojump);
        _enableClouds.SetValue(OptionsStorage.EnableClouds);
        // Brightness maps to the slider as (value - 0.8) / 0.045000017, the inverse of
        // DarkAreaBrightnessInputOnChange. The side label turns it into a step number: at slider 0
        // the brightness is 0.8 and the label reads 1; at slider 1 the brightness is about 0.845
        // and the label reads 1 + 0.9 × 10 = 10. The # format rounds to a whole number.
        DarkAreaBrightness.SetValue((OptionsStorage.DarkAreaBrightness - 0.8f) / 0.045000017f);
        DarkAreaBrightness.transform.FindChild("ValueLabel").GetComponent<UILabel>().text =
            (1.0f + ((OptionsStorage.DarkAreaBrightness - 0.8f) / 0.050000016f) * 10).ToString("#");
        
    }

    private void BackBtnOnClick()
    {
        if(DefaultWnd.IsShowing)
            return;
        Audio.PlayButtonClick();
        // Save changes
        PlayerPrefs.Save();

        OnClosed();
    }

    public void UsernameOnClick()
    {
        if (DefaultWnd.IsShowing)
            return;
        Audio.PlayButtonClick();
        // Opens the input prefilled with the current name. UsernameInputOnClosed detaches itself
        // on its first call, so each opening adds one handler for one close.
        InputWnd.Show(Language.Get("OptionsWnd_USERNAME"), null, OptionsStorage.PlayerName, true, LangResources.Windows.Ok,
                      LangResources.Windows.Cancel);
        InputWnd.Closed += UsernameInputOnClosed;
    }

    private void SkinOnClick()
    {
        if (DefaultWnd.IsShowing)
            return;
        Audio.PlayButtonClick();
        // The options screen hides while the skin list is shown; SkinListWndOnClosed brings it
        // back.
        Enabled = false;
        SkinListWnd.Enabled = true;        
        SkinListWnd.Closed += SkinListWndOnClosed;
    }

    private void InvertYAxisOnClick()
    {
        if (DefaultWnd.IsShowing)
            return;
        Audio.PlayButtonClick();
        OptionsStorage.InvertYAxis = !OptionsStorage.InvertYAxis;
        Init();
    }

    private void EnableSoundOnClick()
    {
        if (DefaultWnd.IsShowing)
            return;
        Audio.PlayButtonClick();
        // Sound is switched through the volume: when sound is enabled the volume is set to 0,
        // otherwise to 0.3.
        OptionsStorage.SoundVolume = OptionsStorage.IsSoundEnabled ? 0 : 0.3f;
        Init();
    }

    private void HelpOnClick()
    {
        if(DefaultWnd.IsShowing)
            return;
        OnLeftHandedClicked();
    }

    private void UsernameInputOnClosed(DefaultWnd.Result result, string playerName)
    {
        // Detaching first stops handlers from piling up when the input is reopened. An unchanged
        // name ends here, whichever button was pressed.
        InputWnd.Closed -= UsernameInputOnClosed;
        if (OptionsStorage.PlayerName == playerName)
            return;

        switch (result)
        {
            case DefaultWnd.Result.LeftButton:
                // Only a non-blank, ASCII-only name is sent. A blank name is dropped silently, and
                // a non-ASCII name gets an error message that does not reopen the input.
                if (playerName != null && playerName.Trim() != string.Empty)
                {
                    if (Tools.IsASCIIString(playerName))
                    {
                        _newUserNickname = playerName;

                        // The handlers are attached before the request is sent, so its answer
                        // reaches them.
                        SubscribeMultiplayer();
                        MultiplayerClient.Instance.ChangeNickname(playerName);
                    }
                    else
                    {
                        MessageWnd.Show(LangResources.Errors.Error, Language.Get("LangResources.Messages.EnglishOnly"));
                    }
                }
                break;
            case DefaultWnd.Result.RightButton:
                break;
            default:
                // Any result other than the two buttons counts as invalid and throws.
                throw new ArgumentOutOfRangeException("result");
        } 
    }

    /// <summary>
    /// Paired with UnsubscribeMultiplayer: an answer of either kind, or a lost connection, removes
    /// all three handlers, so each request is handled once.
    /// </summary>
    private void SubscribeMultiplayer()
    {
        MultiplayerClient.Instance.ChangeNicknameOk += OnChangeNicknameOk;
        MultiplayerClient.Instance.ChangeNicknameFailed += OnChangeNicknameFailed;
        MultiplayerClient.Instance.ConnectionLost += UnsubscribeMultiplayer;
    }

    private void UnsubscribeMultiplayer()
    {
        MultiplayerClient.Instance.ChangeNicknameOk -= OnChangeNicknameOk;
        MultiplayerClient.Instance.ChangeNicknameFailed -= OnChangeNicknameFailed;
        MultiplayerClient.Instance.ConnectionLost -= UnsubscribeMultiplayer;
    }

    private void OnChangeNicknameOk()
    {
        Logger.Log(Logger.LogComponents.Libraries, "OptionsWnd - OnChangeNicknameOk");
        UnsubscribeMultiplayer();

        // The stored name changes only after the server accepts the new one.
        if(string.IsNullOrEmpty(_newUserNickname)) return;

        OptionsStorage.PlayerName = _newUserNickname;
        Init();
    }

    private void OnChangeNicknameFailed(ActionError actionError)
    {
        Logger.Log(Logger.LogComponents.Libraries, "OptionsWnd - OnChangeNicknameFailed");
        UnsubscribeMultiplayer();

        // Each of the three known rejections shows an error message, and closing it reopens the
        // name input through ChangeNameErrorWndClosed. Any other error code shows nothing.
        switch (actionError)
        {
            case ActionError.INVALID_NICKNAME:
                MessageWnd.Closed += ChangeNameErrorWndClosed;
                // The invalid-name text is formatted with the minimum and maximum nickname
                // lengths.
                MessageWnd.Show(LangResources.Errors.Error,
                                   string.Format(LangResources.Errors.InvalidUsername, Globals.MinNicknameLength,
                                                 Globals.MaxNicknameLength));
                break;
            case ActionError.NICKNAME_EXISTS:
                MessageWnd.Closed += ChangeNameErrorWndClosed;
                MessageWnd.Show(LangResources.Errors.Error, LangResources.Errors.UsernameExists);
                break;
            case ActionError.BAD_WORD:
                MessageWnd.Closed += ChangeNameErrorWndClosed;
                MessageWnd.Show(LangResources.Errors.Error, LangResources.Errors.ErrorLoginBadWord);
                break;
        }
    }

    private void ChangeNameErrorWndClosed(DefaultWnd.Result result)
    {
        // Detaching before the input reopens means a later error again adds only one handler.
        MessageWnd.Closed -= ChangeNameErrorWndClosed;
        UsernameOnClick();
    }

    private void SkinListWndOnClosed(SkinListWnd.Result result)
    {
        // Undoes SkinOnClick before the result is read: the options screen returns on the
        // Multiplayer tab and the list hides. A chosen skin is stored as its byte value.
        Enabled = true;
        SkinListWnd.Enabled = false;
        SkinListWnd.Closed -= SkinListWndOnClosed;
        switch (result)
        {
            case SkinListWnd.Result.Cancel:
                break;
            case SkinListWnd.Result.SelectSkin:
                OptionsStorage.Skin = (byte)SkinListWnd.SelectedItem.GetValue<Skin>();
                Init();
                break;
            default:
                throw new ArgumentOutOfRangeException("result");
        }

    }

    private void ChunkLoadRadiusInputOnChange()
    {
        // Inverse of the mapping in Init: with M = MaxChunkRadius, radius = (int)((v + 1/(M - 1))
        // × (M - 1)), which is v × (M - 1) + 1 truncated. With M = 5 and the slider at 0.5, (0.5 +
        // 0.25) × 4 = 3.
        OptionsStorage.ChunkletLookRadius =
            (int)((UIProgressBar.current.value + 1.0f / (OptionsStorage.MaxChunkRadius - 1)) * (OptionsStorage.MaxChunkRadius - 1));
        Init();
    }

    private void SplitControlsOnClick()
    {
        if(DefaultWnd.IsShowing)
            return;
        Audio.PlayButtonClick();
        OptionsStorage.IsSplitControlMode = !OptionsStorage.IsSplitControlMode;
        Init();
    }

    void EnableCloudsOnClicked()
    { if(DefaultWnd.IsShowing)
            return;
        OptionsStorage.EnableClouds = !OptionsStorage.EnableClouds;
        Audio.PlayButtonClick();
        Init();
    }

    private void LockScreenOrientationOnClicked()
    {
        if(DefaultWnd.IsShowing)
            return;
        OptionsStorage.LockScreenOrientation = !OptionsStorage.LockScreenOrientation;
        Audio.PlayButtonClick();
        Init();
    }

    private void HideMovePadOnClicked()
    {
        if(DefaultWnd.IsShowing)
            return;
        OptionsStorage.HideMovePad = !OptionsStorage.HideMovePad;
        Audio.PlayButtonClick();
        Init();
    }

    private void AutoJumpOnClicked()
    {
        if(DefaultWnd.IsShowing)
            return;
        OptionsStorage.Autojump = !OptionsStorage.Autojump;
        Audio.PlayButtonClick();
        Init();    
    }

    private void DarkAreaBrightnessInputOnChange()
    {
        if (DefaultWnd.IsShowing)
            return;
        // Slider positions 0..1 become brightness values from 0.8 to about 0.845, in the ten steps
        // set in Awake.
        OptionsStorage.DarkAreaBrightness = UIProgressBar.current.value * 0.045000017f + 0.8f;
        Init();
    }

    private void OnClosed()
    {
        
        // Hiding through Enabled removes the Escape handler and resets the tab before any Closed
        // listener runs.
        Enabled = false;

        if(Closed != null)
        {
            Closed();
        }
    }

    /// <summary>
    /// Handler for the row captioned as left-handed mode (the Help field); it flips
    /// IsLeftHandedMode and refreshes the rows.
    /// </summary>
    private void OnLeftHandedClicked()
    {
        Audio.PlayButtonClick();
        OptionsStorage.IsLeftHandedMode = !OptionsStorage.IsLeftHandedMode;
        Init();
    }

    public void Close()
    {
        OnClosed();
    }

    public void EnableBackground()
    {
        // Turns the Background sprite on; nothing in this class turns it off again.
        Background.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows only the chosen group and marks only its tab button as selected. click is false when
    /// Enabled resets the tab, so no sound plays then; while a dialog is open the call does
    /// nothing, including that reset.
    /// </summary>
    private void OptionsGroupBtnOnClicked(OptionsGroupType groupType, bool click = true)
    {
        if(DefaultWnd.IsShowing)
            return;
        if(click)
        {
            Audio.PlayButtonClick();
        }
        
        foreach (var group in _optionsGroups)
        {
            group.Value.First.SetActive(group.Key == groupType);
            group.Value.Second.SetSelectedState(group.Key == groupType);
        }
    }
}
