/*
 * Runs the in-game heads-up display as a single scene-wide instance. It creates pop-up windows on
 * first access under the UI camera panel, switches groups of HUD elements on and off through a
 * flags enum, and passes button input on as C# events only while the HUD is enabled. Awake
 * registers the instance, covers the screen with the fade overlay and builds the block cursor.
 * Init then runs a coroutine that wires the buttons, sizes the hotbar, waits for the Toolbox
 * callback, lays out the left- or right-handed controls and finally raises Initialized. Fly and
 * sneak modes share state, block highlighting remembers the last hit cell, and the fade and damage
 * flashes chain TweenColor finish callbacks.
 */
using System;
using System.Collections;
using Assets.Scripts.Localizations;
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Tools;
using UnityEngine;

public class HUD : MonoBehaviour
{
    /// <summary>
    /// Width in NGUI units of one hotbar slot before padding and toolbox scale are applied;
    /// InitCoroutine divides the free screen width by it to decide how many hotkeys fit.
    /// </summary>
    private const int HotKeyItemWidth = 60;

    /// <summary>
    /// Raised by ToggleChatButtonOnClick after the chat window has been toggled, so handlers can
    /// read the new ChatWnd.Enabled.
    /// </summary>
    public event Action ShowChatChanged;

    public event Action ChatBtnClick;
    public event Action FlyBtnClick;
    public event Action<bool> JumpBtnPress;
    public event Action SneakBtnClick;
    public event Action<bool> SneakBtnPress;
    public event Action ReportAbuseBtnClick;
    public event Action MenuBtnClick;
    public event Action Initialized;

    /// <summary>
    /// Created on first read from DieWndPrefab as a child of UiCameraPanel and cached. Later reads
    /// return the same instance. If that object is destroyed, Unity's overloaded null check makes
    /// the next read build a fresh one. The other window properties below follow the same pattern.
    /// </summary>
    public DieWnd DieWnd
    {
        get
        {
            if (_dieWnd == null)
            {
                _dieWnd = NGUITools.AddChild(UiCameraPanel.gameObject, DieWndPrefab.gameObject).GetComponent<DieWnd>();
                _dieWnd.transform.localPosition = new Vector3(0, 0, 0);
            }

            return _dieWnd;
        }
    }

    /// <summary>
    /// Unlike the other windows, this one clones the scene object DamageSprite rather than a
    /// prefab. OnPlayerDamaged sets its duration and drives its colour tween.
    /// </summary>
    public TweenColor DamageWnd
    {
        get
        {
            if (_damageSprite == null)
            {
                _damageSprite = NGUITools.AddChild(UiCameraPanel.gameObject, DamageSprite.gameObject).GetComponent<TweenColor>();
                _damageSprite.transform.localPosition = new Vector3(0, 0, 0);
            }

            return _damageSprite;
        }
    }

    public DialogWnd DialogWnd
    {
        get
        {
            if (_dialogWnd == null)
            {
                _dialogWnd = NGUITools.AddChild(UiCameraPanel.gameObject, DialogWndPrefab.gameObject).GetComponent<DialogWnd>();
                // Set through the window's own Position property rather than
                // transform.localPosition, 60 units above the panel centre.
                _dialogWnd.Position = new Vector3(0, 60, 0);
            }

            return _dialogWnd;
        }
    }

    public MessageWnd MessageWnd
    {
        get
        {
            if (_messageWnd == null)
            {
                _messageWnd = NGUITools.AddChild(UiCameraPanel.gameObject, MessageWndPrefab.gameObject).GetComponent<MessageWnd>();
                _messageWnd.Position = new Vector3(0, 0, -320);
            }

            return _messageWnd;
        }
    }

    public GameMenuWnd GameMenuWnd
    {
        get
        {
            if (_gameMenuWnd == null)
            {
                _gameMenuWnd = NGUITools.AddChild(UiCameraPanel.gameObject, GameMenuWndPrefab.gameObject).GetComponent<GameMenuWnd>();
                _gameMenuWnd.transform.localPosition = new Vector3(0, 0, -200);
            }

            return _gameMenuWnd;
        }
    }

    public InputWnd InputWnd
    {
        get
        {
            if (_inputWnd == null)
            {
                _inputWnd = NGUITools.AddChild(UiCameraPanel.gameObject, InputWndPrefab.gameObject).GetComponent<InputWnd>();
                _inputWnd.Position = new Vector3(0, 0, -305);
            }

            return _inputWnd;
        }
    }

    public InputCheckboxWnd InputCheckboxWnd
    {
        get
        {
            if (_inputCheckboxWnd == null)
            {
                _inputCheckboxWnd = NGUITools.AddChild(UiCameraPanel.gameObject, InputCheckboxWndPrefab.gameObject).GetComponent<InputCheckboxWnd>();
                _inputCheckboxWnd.Position = new Vector3(0, 0, -305);
            }

            return _inputCheckboxWnd;
        }
    }

    public ReportAbuseWnd ReportAbuseWnd
    {
        get
        {
            if (_reportAbuseWnd == null)
            {
                _reportAbuseWnd = NGUITools.AddChild(UiCameraPanel.gameObject, ReportAbuseWndPrefab.gameObject).GetComponent<ReportAbuseWnd>();
                _reportAbuseWnd.transform.localPosition = new Vector3(0, 0, -5);
            }

            return _reportAbuseWnd;
        }
    }

    /// <summary>
    /// The room name is copied from MultiplayerClient only when the window is first created. The
    /// window therefore keeps showing the room joined at that moment unless something calls
    /// SetRoomName again.
    /// </summary>
    public PlayersListWnd PlayersListWnd
    {
        get
        {
            if (_playersListWnd == null)
            {
                _playersListWnd = NGUITools.AddChild(UiCameraPanel.gameObject, PlayersListWndPrefab.gameObject).GetComponent<PlayersListWnd>();
                _playersListWnd.transform.localPosition = new Vector3(0, 0, -200);
                _playersListWnd.SetRoomName(MultiplayerClient.Instance.JoinedRoomName);
            }

            return _playersListWnd;
        }
    }

    public OptionsWnd OptionsWnd
    {
        get
        {
            if (_optionsWnd == null)
            {
                _optionsWnd = NGUITools.AddChild(UiCameraPanel.gameObject, OptionsWndPrefab.gameObject).GetComponent<OptionsWnd>();
                _optionsWnd.transform.localPosition = new Vector3(0, 0, -375);
                _optionsWnd.transform.localScale = Vector3.one;
                // The chunk load radius control is removed from the in-game options window as soon
                // as it is created, so this instance never shows that setting.
                Destroy(_optionsWnd.ChunkLoadRadius.gameObject);
            }

            return _optionsWnd;
        }
    }

    public Loader Loader
    {
        get
        {
            if (_loader == null)
            {
                _loader = NGUITools.AddChild(UiCameraPanel.gameObject, LoaderPrefab.gameObject).GetComponent<Loader>();
                _loader.transform.localScale = Vector3.one;
                // Placed 5 units below FadeObject on the z axis, measured once at creation; moving
                // FadeObject later does not move the loader.
                _loader.transform.localPosition = new Vector3(0, 0, FadeObject.transform.localPosition.z - 5);
            }

            return _loader;
        }
    }

    /// <summary>
    /// Reading returns the value passed to the most recent SetEnabled call, whichever component
    /// groups that call named. Writing applies the value to every group.
    /// </summary>
    public bool Enabled
    {
        get { return _enabled; }
        set { SetEnabled(HUDComponents.All, value); }
    }

    public PositionInfo PositionInfo;
    public OnScreenMessagesWnd ChatWnd;
    public OnScreenMessagesWnd SystemMessagesWnd;
    public CubeCursor CubeCursorPrefab;
    public Joystick Joystick;
    public TweenColor FadeObject;

    public TweenColor DamageSprite;

    public Toolbox Toolbox;
    public UIPanel UiCameraPanel;
    public UISprite Cross;

    [SerializeField] private UIButtonAdv _abuseBtn;
    [SerializeField] private UIButtonAdv _chatButton;
    [SerializeField] private UIStateButton _flyButton;
    [SerializeField] private UIIconButton _jumpButton;
    [SerializeField] private UIStateButton _sneakButton;
    [SerializeField] private UIButtonAdv _menuButton;
    [SerializeField] private UIButtonAdv _toggleChatButton;

    public Camera CurrentCamera;
    public LivesUI LivesUI;
    public HungerUI HungerUI;
    public ArmorUI ArmorUI;

    private CubeCursor _cubeCursor;

    private bool _enabled;

    private bool _isFlyMode;

    private Vector3i? _oldSelectPosition;
    private DialogWnd _dialogWnd;
    private GameMenuWnd _gameMenuWnd;
    private MessageWnd _messageWnd;
    private InputWnd _inputWnd;
    private InputCheckboxWnd _inputCheckboxWnd;
    private ReportAbuseWnd _reportAbuseWnd;
    private PlayersListWnd _playersListWnd;
    private OptionsWnd _optionsWnd;
    private DieWnd _dieWnd;
    private Loader _loader;
    private TweenColor _damageSprite;

    public DialogWnd DialogWndPrefab;
    public GameMenuWnd GameMenuWndPrefab;
    public InputWnd InputWndPrefab;
    public InputCheckboxWnd InputCheckboxWndPrefab;
    public PlayersListWnd PlayersListWndPrefab;
    public MessageWnd MessageWndPrefab;
    public ReportAbuseWnd ReportAbuseWndPrefab;
    public ProgressBar ProgressBarPrefab;
    public OptionsWnd OptionsWndPrefab;
    public HelpWnd HelpWndPrefab;
    public DieWnd DieWndPrefab;
    public Loader LoaderPrefab;

    private bool _toolboxInitialized;
    private float _hotbarsTopY;
    private bool _fade;
    private bool _isPlayerDamageShowing;
    private UIAnchor _chatAnchor;
    private float _availableLength;
    private Assets.Scripts.Tools.Tuple<UITablePositioned, UIAnchor> _bottomRightButtons;
    private bool _isSneakMode;

    public void OnShowChatChanged()
    {
        if (ShowChatChanged != null)
            ShowChatChanged();
    }

    /// <summary>
    /// Toggles relative to the shared _enabled flag, not to the state of the named groups. For
    /// example, after SetEnabled(Chat, false) the flag is false, so SetEnabled(Toolbox) switches
    /// the toolbox on even if it was already on.
    /// </summary>
    public void SetEnabled(HUDComponents components)
    {
        SetEnabled(components, !_enabled);
    }

    /// <summary>
    /// Each group whose bit is set in components receives value. _enabled is overwritten whatever
    /// groups are named, and every button handler checks Enabled, so disabling any subset also
    /// blocks all button events.
    /// </summary>
    public void SetEnabled(HUDComponents components, bool value)
    {
        _enabled = value;

        if ((components & HUDComponents.Toolbox) != 0)
        {
            Toolbox.Enabled = value;
        }

        if ((components & HUDComponents.Stats) != 0)
        {
            if (LivesUI != null)
                LivesUI.Enabled = value;

            if (HungerUI != null)
                HungerUI.Enabled = value;

            if (ArmorUI != null)
                ArmorUI.Enabled = value;
        }

        // The cross is only touched in split control mode; otherwise Start has hidden it and it
        // stays hidden.
        if ((components & HUDComponents.Cross) != 0 && OptionsStorage.IsSplitControlMode)
            Cross.gameObject.SetActive(value);

        if ((components & HUDComponents.TopButtons) != 0)
            SetTopButtonsState(value);
        
        if ((components & HUDComponents.JumpButton) != 0)
            _jumpButton.Enabled = value;

        // In survival InitCoroutine destroys the fly button, so it is left alone here.
        if (!Globals.IsSurvival)
            if ((components & HUDComponents.FlyButton) != 0)
                _flyButton.Enabled = value;
       
        if ((components & HUDComponents.SneakButton) != 0)
            _sneakButton.Enabled = value;

        if ((components & HUDComponents.Joystick) != 0)
            Joystick.Enabled = value;

        if ((components & HUDComponents.PositionInfo) != 0)
            PositionInfo.Enabled = value;

        if ((components & HUDComponents.Chat) != 0)
        {
            ChatWnd.Enabled = value;
            SystemMessagesWnd.Enabled = value;
        }

        // In debug builds the DebugPanel child follows every call, whatever flags are passed.
        if (Debug.isDebugBuild)
            transform.FindChildRecursively("DebugPanel").gameObject.SetActive(value);
    }

    public void SetTopButtonsState(bool value)
    {
        _chatButton.gameObject.SetActive(value);
        _toggleChatButton.gameObject.SetActive(value);
        _menuButton.gameObject.SetActive(value);
    }

    /// <summary>
    /// Assigned in Awake and cleared in OnDestroy; a second HUD throws in Awake instead of
    /// replacing it.
    /// </summary>
    public static HUD Instance { get; private set; }

    /// <summary>
    /// Entering fly mode first turns sneak off, then gives the jump and sneak buttons arrow icons
    /// and makes the bottom-right button column grow upward from its top. Leaving fly mode restores
    /// the icons and makes the column grow downward from its bottom. The column is repositioned
    /// 0.01 s later through DelayedStart, not immediately.
    /// </summary>
    public bool IsFlyMode
    {
        get { return _isFlyMode; }
        set
        {
            _flyButton.Active = value;

            var buttons = _bottomRightButtons.First;
            if (value)
            {
                // SneakBtnOnClick ignores clicks while IsFlyMode is true, and _isFlyMode is still
                // the old value here, so this cancel works only because the field is written at
                // the end. It also needs Enabled to be true; otherwise sneak stays on.
                if (_isSneakMode)
                    SneakBtnOnClick();

                // The jump icon is anchored 37 units either side of the button centre horizontally
                // and 32 units vertically.
                _jumpButton.SetIconSprite("JoystickArrow2", 
                    new UIRect.AnchorPoint(0.5f) { absolute = -37 }, 
                    new UIRect.AnchorPoint(0.5f) { absolute = 37 },
                    new UIRect.AnchorPoint(0.5f) { absolute = -32 },
                    new UIRect.AnchorPoint(0.5f) { absolute = 32 });

                _sneakButton.SetIconSprite("JoystickArrow2");
                // The sneak button uses the same arrow sprite, turned 180 degrees relative to the
                // jump icon.
                _sneakButton.Icon.transform.localRotation = Quaternion.Euler(0, 0, 180);
                buttons.direction = UITablePositioned.Direction.Up;
                buttons.VectivalPivotPosition = UITablePositioned.VerticalPivotPosition.Top;
            }
            else
            {
                _jumpButton.Reset();
                _sneakButton.Reset();
                _sneakButton.Icon.transform.localRotation = Quaternion.Euler(Vector3.zero);
                buttons.direction = UITablePositioned.Direction.Down;
                buttons.VectivalPivotPosition = UITablePositioned.VerticalPivotPosition.Bottom;
            }

            ((MonoBehaviour)this).DelayedStart(buttons.Reposition, 0.01f);
            // Written last on purpose; assigning it before the sneak check above would make that
            // toggle a no-op.
            _isFlyMode = value;
        }
    }

    private void ChatButtonOnClick()
    {
        if (Enabled)
            OnChatBtnClick();
    }

    private void FlyBtnOnClick()
    {
        if (Enabled)
            OnFlyBtnClick();
    }
    
    private void JumpBtnOnPress(bool state)
    {
        if (Enabled)
            OnJumpBtnPress(state);
    }

    /// <summary>
    /// Outside fly mode a click toggles sneak and the button's highlighted state. In fly mode
    /// clicks are ignored, and the same button reports holds through SneakBtnOnPress instead.
    /// </summary>
    private void SneakBtnOnClick()
    {
        if (Enabled && !IsFlyMode)
        {
            _isSneakMode = !_isSneakMode;
            _sneakButton.Active = _isSneakMode;
            OnSneakBtnClick();
        }
    }

    private void SneakBtnOnPress(bool state)
    {
        if (Enabled && IsFlyMode)
            OnSneakBtnPress(state);
    }

    private void ReportAbuseBtnOnClick()
    {
        if (Enabled)
            OnReportAbuseBtnClick();
    }

    private void MenuButtonOnClick()
    {
        if (Enabled)
            OnMenuBtnClick();
    }

    /// <summary>
    /// After toggling, the arrow sprite is flipped 180 degrees about X while chat is shown and
    /// reset when it is hidden.
    /// </summary>
    private void ToggleChatButtonOnClick()
    {
        if (Enabled)
        {
            Audio.PlayButtonClick();
            ChatWnd.Toggle();
            _toggleChatButton.transform.FindChild("ArrowSprite").transform.localRotation = 
                ChatWnd.Enabled ? Quaternion.Euler(180, 0, 0) : Quaternion.Euler(Vector3.zero);
            OnShowChatChanged();
        }
    }

    /// <summary>
    /// The click sound plays even when nothing is subscribed. The fly, jump and sneak paths play no
    /// sound here.
    /// </summary>
    protected virtual void OnChatBtnClick()
    {
        Audio.PlayButtonClick();
        if (ChatBtnClick != null)
            ChatBtnClick();
    }

    protected virtual void OnFlyBtnClick()
    {
        if (FlyBtnClick != null)
            FlyBtnClick();
    }
    
    protected virtual void OnJumpBtnPress(bool state)
    {
        if (JumpBtnPress != null)
            JumpBtnPress(state);
    }
    
    protected virtual void OnSneakBtnClick()
    {
        if (SneakBtnClick != null)
            SneakBtnClick();
    }

    protected virtual void OnSneakBtnPress(bool state)
    {
        if (SneakBtnPress != null)
            SneakBtnPress(state);
    }

    protected virtual void OnReportAbuseBtnClick()
    {
        Audio.PlayButtonClick();

        if (ReportAbuseBtnClick != null)
            ReportAbuseBtnClick();
    }

    protected virtual void OnMenuBtnClick()
    {
        Audio.PlayButtonClick();

        if (MenuBtnClick != null)
            MenuBtnClick();
    }

    private void OnInitialized()
    {
        if (Initialized != null)
            Initialized();
    }

    /// <summary>
    /// Fading(true, 0.01, 1) covers the screen almost at once with an opaque overlay, which stays
    /// until something calls Fading(false). The cube cursor starts hidden, and a ProgressBar is
    /// created only if none exists yet.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
            Instance = this;
        else
            throw new InvalidOperationException("Duplicate HUD object!");

        Fading(true, 0.01f, 1f);
        _cubeCursor = (CubeCursor)Instantiate(CubeCursorPrefab);
        _cubeCursor.Enabled = false;
        // The jump button's parent carries both the table that lays out the bottom-right buttons
        // and the anchor that pins it. IsFlyMode and SetLeftRightHandedMode use First and Second
        // respectively.
        _bottomRightButtons = new Assets.Scripts.Tools.Tuple<UITablePositioned, UIAnchor>(_jumpButton.transform.parent.GetComponent<UITablePositioned>(),
                                                                     _jumpButton.transform.parent.GetComponent<UIAnchor>());
        if (ProgressBar.Instance == null)
            Instantiate(ProgressBarPrefab);
    }

    private void Start()
    {
        _menuButton.Label.text = Language.Get("HUD_MENU");
        if (!OptionsStorage.IsSplitControlMode)
            Cross.gameObject.SetActive(false);

        // On tablets the controls are divided by 1.25, so a scale of 1 becomes 0.8. The fly button
        // is skipped in survival.
        if (DeviceInfo.IsTablet)
        {
            float hSwitchButtonsScale = 1.25f;
            float rightButtonsScale = 1.25f;
            float toolboxScale = 1.25f;

            _chatButton.Scale /= hSwitchButtonsScale;
            _toggleChatButton.Scale /= hSwitchButtonsScale;
            _jumpButton.Scale /= rightButtonsScale;
            if (!Globals.IsSurvival)
                _flyButton.Scale /= rightButtonsScale;
            _sneakButton.Scale /= rightButtonsScale;
            _menuButton.Scale /= hSwitchButtonsScale;
            Toolbox.transform.localScale /= toolboxScale;
            Joystick.transform.localScale /= rightButtonsScale;
        }
    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    /// <summary>
    /// Subscribes to Toolbox.Initialized before starting the coroutine, because the coroutine waits
    /// on the flag that this callback sets. Each call adds another subscription and starts another
    /// coroutine.
    /// </summary>
    public void Init()
    {
        Enabled = true;
        Toolbox.Initialized += ToolboxOnInitialized;
        StartCoroutine(InitCoroutine());
    }

    private IEnumerator InitCoroutine()
    {
        var leftIndent = 0f;

        if (Globals.IsSurvival)
        {
            Destroy(_flyButton.gameObject);
        }

        // Destroy takes effect at the end of the frame, so the sizes below are read one frame
        // later.
        yield return null;

        // Space the hotbar leaves on the left: the jump button's width in left-handed mode, where
        // the buttons sit on the left, otherwise the joystick's width.
        leftIndent = OptionsStorage.IsLeftHandedMode ? _jumpButton.Scale.x : Joystick.Size.x;
        var buttonsWidth = _jumpButton.Scale.x;
        // Screen width left for the hotbar once one button width and the joystick width are taken
        // away.
        _availableLength = Tools.NGUIScreenResolution.x - buttonsWidth - Joystick.Size.x;
        yield return new WaitForEndOfFrame();
        // Converts the joystick size from NGUI units to screen pixels by dividing by the screen
        // ratio.
        Joystick.StartLimit = Joystick.Size/Tools.NGUIScreenRatio;

        _chatButton.Clicked += ChatButtonOnClick;
        _toggleChatButton.Clicked += ToggleChatButtonOnClick;
        _chatButton.Label.text = Language.Get("HUD_CHAT");
  
        // Removing the UIAnchor components stops these buttons from being re-anchored, so they
        // keep their current positions.
        _chatButton.transform.DestroyComponentRecursively<UIAnchor>();
        _toggleChatButton.transform.DestroyComponentRecursively<UIAnchor>();

        Destroy(_abuseBtn.gameObject);
        _jumpButton.Pressed += JumpBtnOnPress;
        _sneakButton.Clicked += SneakBtnOnClick;
        _sneakButton.Pressed += SneakBtnOnPress;
        _menuButton.Clicked += MenuButtonOnClick;
        if (!Globals.IsSurvival)
        {
            _flyButton.Clicked += FlyBtnOnClick;
        }

        // Example: a width of 1280, a joystick of 200 and a button of 100 give _availableLength
        // 980. Then (980 - 38.4) * 0.95 = 894.5, and with padding.x 4 and scale 1 the slot width
        // is 68, giving 13.15, floored to 13 and clamped to 9. After the decrement below,
        // Hotkeys.Count is always between 2 and 8.
        var count = Mathf.Clamp(Mathf.FloorToInt((_availableLength - Tools.NGUIScreenResolution.x * 0.03f) * 0.95f / 
            ((HotKeyItemWidth + Toolbox.Hotkeys.Items.padding.x * 2) * Toolbox.transform.localScale.x)), 3, 9);

        count -= 1;

        Hotkeys.Count = count;

        Toolbox.Init(_availableLength, leftIndent);

        _chatAnchor = ChatWnd.transform.GetComponent<UIAnchor>();
        // The chat window gets half the screen width and the system messages 34 percent, both
        // floored to whole units.
        ChatWnd.Init(Mathf.FloorToInt(Tools.NGUIScreenResolution.x * 0.5f), 1);
        SystemMessagesWnd.Init(Mathf.FloorToInt(Tools.NGUIScreenResolution.x * 0.34f), 2);

        // Polled once per frame until ToolboxOnInitialized runs. If the toolbox never raises its
        // event, this coroutine never finishes and Initialized is never raised.
        while (!_toolboxInitialized)
            yield return new WaitForEndOfFrame();

        // Must come after the wait, because the border calculation uses _hotbarsTopY supplied by
        // the toolbox callback.
        yield return StartCoroutine(SetLeftRightHandedMode(OptionsStorage.IsLeftHandedMode));

        // In survival the stat widgets keep their objects, and their anchors are removed one per
        // frame. Otherwise the widgets are destroyed, and SetEnabled's null checks then skip them.
        if (Globals.IsSurvival)
        {
            yield return new WaitForEndOfFrame();
            Destroy(LivesUI.GetComponent<UIAnchor>());
            yield return new WaitForEndOfFrame();
            Destroy(HungerUI.GetComponent<UIAnchor>());
            yield return new WaitForEndOfFrame();
            Destroy(ArmorUI.GetComponent<UIAnchor>());
        }
        else
        {
            Destroy(LivesUI.gameObject);
            Destroy(HungerUI.gameObject);
            Destroy(ArmorUI.gameObject);
        }

        OnInitialized();
    }

    /// <summary>
    /// Re-applies the handedness stored in OptionsStorage and then moves the hotbar to match the
    /// new left indent.
    /// </summary>
    public void SetLeftRightHandedMode()
    {
        StartCoroutine(SetLeftRightHandedModeCoroutine());
    }
    
    private IEnumerator SetLeftRightHandedModeCoroutine()
    {
        yield return StartCoroutine(SetLeftRightHandedMode(OptionsStorage.IsLeftHandedMode));

        float leftIndent = OptionsStorage.IsLeftHandedMode ? _jumpButton.Scale.x : Joystick.Size.x;

        Toolbox.SetHotbarPosition(_availableLength, leftIndent);
    }

    /// <summary>
    /// Flips the button column's pivot and anchor to the chosen side and waits a frame for the
    /// layout to settle. It then converts button and joystick bounds to screen pixels and passes
    /// PlayerInput the borders of the area the controls cover. Player.Instance must already exist
    /// when this runs.
    /// </summary>
    private IEnumerator SetLeftRightHandedMode(bool isLeftHand)
    {
        _bottomRightButtons.First.pivotPosition = isLeftHand ?
                                                      UITablePositioned.PivotPosition.Left :
                                                      UITablePositioned.PivotPosition.Right;
        _bottomRightButtons.Second.side = isLeftHand ? UIAnchor.Side.BottomLeft : UIAnchor.Side.BottomRight;
        // Offset 0.5 percent of the screen width inward from the chosen edge and 2 percent upward.
        _bottomRightButtons.Second.relativeOffset = isLeftHand ? new Vector2(0.005f, 0.02f) : new Vector2(-0.005f, 0.02f);
        _bottomRightButtons.First.Reposition();
        
        yield return null;

        Joystick.IsLeftHandedMode = isLeftHand;

        Player.Instance.Model.ItemGo.IsLeftHanded = isLeftHand;

        var topButtons = _sneakButton.Background;
        var buttonsWorldToScreenPoint = CurrentCamera.WorldToScreenPoint(topButtons.transform.position);
        var topButtonsBackgroundScale = (Vector3)(topButtons.GetVector2Scale() / Tools.NGUIScreenRatio);
        // Screen-pixel y of the bottom edge of the top buttons: the screen height minus the menu
        // button background height.
        var topButtonsBottom = Screen.height - _menuButton.Background.height / Tools.NGUIScreenRatio;

        Vector2 topRightCorner;
        Vector2 topLeftCorner;
        // In left-handed mode the buttons sit on the left and the joystick on the right, so the
        // buttons supply the right-hand corner and the joystick's screen-space box supplies the
        // left. In right-handed mode the buttons' top-left corner is their screen x minus the
        // background width, and the joystick's StartLimit serves as the right corner.
        if (isLeftHand)
        {
            var buttonsTopRightCorner = new Vector2(buttonsWorldToScreenPoint.x,
                buttonsWorldToScreenPoint.y + topButtonsBackgroundScale.y);

            var joystickSize = Joystick.Size / Tools.NGUIScreenRatio;
            var joysticksTopLeftCorner = new Vector2(Screen.width - joystickSize.x, joystickSize.y);

            topRightCorner = buttonsTopRightCorner;
            topLeftCorner = joysticksTopLeftCorner;
        }
        else
        {
            var buttonsTopLeftCorner = new Vector2(buttonsWorldToScreenPoint.x - topButtonsBackgroundScale.x,
                buttonsWorldToScreenPoint.y + topButtonsBackgroundScale.y);

            topLeftCorner = buttonsTopLeftCorner;
            topRightCorner = Joystick.StartLimit;
        }

        PlayerInput.Instance.SetBorders(topRightCorner, _hotbarsTopY, topLeftCorner, topButtonsBottom);
    }

    /// <summary>
    /// Re-enables the chat anchor so it snaps into place. In multiplayer the held item is cleared
    /// and the anchor stays on. Otherwise the anchor is attached under the armour or hunger widget
    /// in survival, or to the top-left in creative, and switched off again 0.5 s later so the
    /// window stays where it landed.
    /// </summary>
    public void InitChatWindow()
    {
        _chatAnchor.enabled = true;

        if (Globals.IsMultiplayerMode)
        {
            Player.Instance.Inventory.CurrentItem = null;
            Player.Instance.Model.ItemGo.ItemStack = null;
        }
        else
        {
            if (Globals.IsSurvival)
                _chatAnchor.container = ArmorUI.Enabled ? this.ArmorUI.FirstSprite.gameObject : this.HungerUI.FirstSprite.gameObject;
            else
                _chatAnchor.side = UIAnchor.Side.TopLeft;

            this.DelayedStart(() => _chatAnchor.enabled = false, 0.5f);
        }
    }

    private void ToolboxOnInitialized(float hotbarsTopY)
    {
        _toolboxInitialized = true;
        _hotbarsTopY = hotbarsTopY;
    }

    /// <summary>
    /// With a map and a remembered cell, the cursor is hidden only when a fresh raycast hits a
    /// different cell or nothing. Without a map, or with nothing remembered, it always hides and
    /// forgets the cell, and the default Ray is never used.
    /// </summary>
    public void HideHighlightBlock(Map map = null, Ray direction = new Ray())
    {
        if(_oldSelectPosition != null && map != null)
        {
			var position = RayBoxCollision.Raycast(map, true, direction);
			if (_oldSelectPosition != position)
			{
				_oldSelectPosition = null;
				_cubeCursor.Hide();
			}
		}
		else
		{
			_oldSelectPosition = null;
			_cubeCursor.Hide();
		}
    }

    /// <summary>
    /// Raycasts into the map. On a new cell it resizes and moves the cursor, clears the old
    /// selection, shows the cursor unless the block is undestroyable, and remembers the cell. On
    /// the same cell it only refreshes the break display when showBreak is set. An undestroyable
    /// cell is still remembered, so later calls on it neither move nor show the cursor.
    /// </summary>
    public void HighlightBlock(Map map, Ray direction, bool showBreak = false)
    {
        var position = RayBoxCollision.Raycast(map, true, direction);
        if(position != null)
        {
            var block = map.GetBlockData(position.Value);

            if (block.Block != null)
            {
                var timeToDestroy = Player.Instance.Inventory.GetCurrentToolDigTime(block.Block);
                // Since position is non-null here, the condition is true whenever the remembered
                // cell differs from the hit, including when nothing is remembered.
                if (_oldSelectPosition != null && _oldSelectPosition != position || _oldSelectPosition == null)
                {
                    _cubeCursor.transform.localScale = block.CursorSize;
                    _cubeCursor.transform.position = Vector3i.Map2UnityPosition(position.Value) + block.CursorCenterOffset;
                    // Called without a map, so it always hides the cursor and clears
                    // _oldSelectPosition before the new cell is stored just below.
                    HideHighlightBlock();
                    if (!block.IsUndestroyable)
                        _cubeCursor.Show(showBreak, timeToDestroy);
                    _oldSelectPosition = position.Value;
                }
                else if (showBreak && !block.IsUndestroyable)
                {
                    _cubeCursor.Show(true, timeToDestroy);
                }
            }
        }
        else
        {
            HideHighlightBlock();
        }
    }

    public bool Fade { get { return _fade; } }

    /// <summary>
    /// With fadeOut true the overlay is activated and tweened from its current colour to white at
    /// the given alpha. With false it tweens to transparent and deactivates when the tween ends.
    /// The finish callback is removed when fading out so that a pending fade-in that gets reversed
    /// cannot hide the overlay.
    /// </summary>
    public void Fading(bool fadeOut, float duration = 0.5f, float alpha = 1f)
    {
        _fade = fadeOut;
        FadeObject.duration = duration;
        if (fadeOut)
        {
            EventDelegate.Remove(FadeObject.onFinished, OnFadeFinished);
            FadeObject.gameObject.SetActive(true);
            FadeObject.FadeTo(FadeObject.value, new Color(1, 1, 1, alpha));
        }
        else
        {
            FadeObject.FadeTo(FadeObject.value, new Color(1, 1, 1, 0));
            EventDelegate.Add(FadeObject.onFinished, OnFadeFinished);
        }
    }

    private void OnFadeFinished()
    {
        FadeObject.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the health value twice: first with the extra true flag, then 0.1 s later without it.
    /// </summary>
    public void PlayerEntityHealthsChanged(int val)
    {
        LivesUI.SetValue(val, true);
        this.DelayedStart(() => LivesUI.SetValue(val), 0.1f);
    }

    public void PlayerEntityPoisonChanged(bool poisoned, PlayerEntity player)
    {
        LivesUI.SetValue(player.Health, poisoned: poisoned);
    }

    public void PlayerEntityHungerChanged(bool isPoisoned, PlayerEntity player)
    {
        HungerUI.SetValue(player.FoodLevel, isPoisoned: isPoisoned);
    }

    /// <summary>
    /// Shows a 0.1 s red flash up to 0.75 alpha. The show-finished callback then starts the fade
    /// back, and the hide-finished callback clears _isPlayerDamageShowing and deactivates the
    /// sprite. Calls made while a flash is running are ignored, and each callback removes itself so
    /// it fires once per flash.
    /// </summary>
    public void OnPlayerDamaged(bool show = true)
    {
        DamageWnd.duration = 0.1f;
        if (show)
        {
            if (_isPlayerDamageShowing)
                return;

            _isPlayerDamageShowing = true;

            DamageWnd.gameObject.SetActive(true);
            DamageWnd.FadeTo(new Color(1, 0, 0, 0), new Color(1, 0, 0, 0.75f));
            EventDelegate.Add(DamageWnd.onFinished, OnShowDamageSpriteFinished);
        }
        else
        {
            DamageWnd.FadeTo(new Color(1, 0, 0, 0.75f), new Color(1, 0, 0, 0));
            EventDelegate.Add(DamageWnd.onFinished, OnDamageSpriteFinished);
        }
    }

    private void OnShowDamageSpriteFinished()
    {
        EventDelegate.Remove(DamageWnd.onFinished, OnShowDamageSpriteFinished);

        OnPlayerDamaged(false);
    }

    private void OnDamageSpriteFinished()
    {
        _isPlayerDamageShowing = false;
        EventDelegate.Remove(DamageWnd.onFinished, OnDamageSpriteFinished);
        DamageWnd.gameObject.SetActive(false);
    }
    
    public void ShowToolboxWindow(Toolbox.WindowType type)
    {
        // While any toolbox window other than None is open, every other HUD group is disabled;
        // opening None turns them back on.
        SetEnabled(HUDComponents.All ^ HUDComponents.Toolbox, type == Toolbox.WindowType.None);
        Toolbox.ShowToolboxWindow(type);
    }

    /// <summary>
    /// Bit flags for HUD groups. All is 0xFFFF, so it also sets bits with no named member, and
    /// SetEnabled has no branch for the Cursor bit.
    /// </summary>
    [Flags]
    public enum HUDComponents : ushort
    {
        None = 0,
        Toolbox = 1,
        Cross = 2,
        TopButtons = 4,
        JumpButton = 8,
        FlyButton = 16,
        Joystick = 32,
        Cursor = 64,
        Stats = 128,
        Chat = 256,
        SneakButton = 512,
        PositionInfo = 1024,
        All = ushort.MaxValue
    }

    /// <summary>
    /// XOR with All clears just one bit because All has every bit set; for example, AllExceptChat
    /// is 65535 ^ 256 = 65279.
    /// </summary>
    private const HUDComponents AllExceptToolbox = HUDComponents.All ^ HUDComponents.Toolbox;

    public const HUDComponents AllExceptChat = HUDComponents.All ^ HUDComponents.Chat;
    public const HUDComponents AllExceptCross = HUDComponents.All ^ HUDComponents.Cross;
}
