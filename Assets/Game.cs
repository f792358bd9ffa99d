/*
 * Runs one play session on top of a multiplayer client and a streamed block map. Awake builds the
 * HUD and hooks toolbox, joystick and memory-warning events, and Start pulls the player position,
 * seed, start tick and map bounds from the client. Start then starts the map optimizer's initial
 * build with time paused and subscribes to network, progress-bar and input events. Build progress
 * moves the progress bar, and on completion the HUD is initialized and ToolboxOnInitialized
 * unpauses time, enables the player and removes the loading screen. Input handlers turn dig,
 * build, look and move gestures into player, map and HUD calls, and SetInputState is the shared
 * switch for HUD and input. Errors, connection loss and quitting end in LoadMenuCoroutine, and
 * OnDestroy removes the handlers attached to static and singleton events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Enums;
using Assets.Scripts.Localizations;
using Assets.Scripts.Tools;
using Holoville.HOTween;
using UnityEngine;
using protocol;

public class Game : MonoBehaviour
{
    #region Fields

    public HUD HUDPrefab;

    public Map Map;
    public MapOptimizer MapOptimizer;
    /// <summary>
    /// Static, so one value is shared by every Game instance; nothing shown here reads or writes
    /// it.
    /// </summary>
    public static int Seed;

    public Player Player;

    public Environment Environment;

    public PlayerInput UserInput;

    /// <summary>
    /// Progress-bar value captured in Start just before the map build begins;
    /// OnMapOptimizerInitialBuildProgressChanged scales the remaining range above it.
    /// </summary>
    private int _startProgress;

    /// <summary>
    /// Block hit by the ray when a dig gesture starts, or null if that ray hit nothing;
    /// UserInputOnDig only breaks a block when the release ray hits this same position.
    /// </summary>
    private Vector3i? _digStartedBlockPosition;

    private SunLightController _sunLightController;

    private MemoryController _memoryController;
    /// <summary>
    /// Scene load started by LoadMenuCoroutine with activation held back until _allowLoadScene
    /// becomes true.
    /// </summary>
    private AsyncOperation _loadMenuAsync;
    private bool _allowLoadScene;
    private RandomTicksController _randomTicksController;

    private HUD _hud;

    /// <summary>
    /// Entity picked by the last build raycast; while it is set, dig start and select highlighting
    /// are skipped, and UserInputDigStop clears it.
    /// </summary>
    private Entity _target;

    /// <summary>
    /// Set from the application-pause flag and cleared when the game menu returns to play; while
    /// true, further application pauses are ignored.
    /// </summary>
    private bool _pause;

    /// <summary>
    /// Half a block upward, added to the player position when an item that could not be fully
    /// picked up is put back into the world.
    /// </summary>
    private readonly Vector3 _droppableItemCorrectPosVector = new Vector3(0, 0.5f, 0);
    /// <summary>
    /// Last brightness pushed into LightComputer; InitOptions relights the map only when the stored
    /// option differs from it.
    /// </summary>
    private float _prevDarkAreaBrightness;

    /// <summary>
    /// True from the start of a successful Sleep until the delayed wake-up runs; escape is ignored
    /// in between.
    /// </summary>
    private bool _playerSleeping;
    #endregion

    #region MonoBehaviour

    public Game()
    {
    }

    #region Debug

    /// <summary>
    /// Builds one debug line per direction in Vector2i.Directions around the player's chunk,
    /// showing for each neighbour whether it is disposed, a stub, pending in the optimizer and
    /// present in the map, then shows the text in the message window.
    /// </summary>
    private void OnShowChunkDebugInfo()
    {
        Logger.LogForcibly("OnShowChunkDebugInfo");

        var playerChunkPosition = global::Player.Instance.Chunk.Position;

        string text = string.Empty;
        foreach (var direction in Vector2i.Directions)
        {
            text +=
                Map.GetChunk(playerChunkPosition + direction).Position + ": disp:" +
                Map.GetChunk(playerChunkPosition + direction).IsDisposed + ";stub:" +
                (Map.GetChunk(playerChunkPosition + direction) is StubChunk) + ";pend:" +
                MapOptimizer.PendingChunks.Contains(Map.GetChunk(playerChunkPosition + direction).Position) + ";pres: "
                + Map.IsChunkPresent(Map.GetChunk(playerChunkPosition + direction).Position);
        }

        _hud.MessageWnd.Show("Chunk Info", text);
    }

    #endregion

    /// <summary>
    /// Sets game mode, creates the HUD as a root object from the prefab and wires its events; Start
    /// relies on _hud existing, so this must run first, which Unity guarantees for Awake.
    /// </summary>
    private void Awake()
    {
        Globals.IsGameMode = true;

        _hud = NGUITools.AddChild(null, HUDPrefab.gameObject).GetComponent<HUD>();
        _hud.name = "UI";

        _hud.Toolbox.Select += ToolboxOnSelect;
        _hud.Toolbox.ArmorChanged += OnArmorChanged;

        // The position-bar teleport dialog is wired only in debug builds.
        if (Debug.isDebugBuild)
        {
            _hud.PositionInfo.PositionBarClicked += PositionInfoOnPositionBarClicked;
        }

        _hud.Joystick.JumpButtonPressed += JoystickOnJumpButtonPressed;

        Flurry.LogEventWithParameters("StartGame", new Dictionary<string, string>
            {
                { "GameMode", "Multiplayer" }
            });

        _memoryController = NGUITools.FindActive<MemoryController>().Single();
        _memoryController.MemoryWarning += MemoryControllerOnMemoryWarning;
        // Passing true to HOTween.Init asks the tween engine to survive scene loads.
        HOTween.Init(true);

        // Seeding from the current option means the first InitOptions call, from Start, skips the
        // relight branch, which matters because _sunLightController does not exist until later in
        // Start.
        _prevDarkAreaBrightness = OptionsStorage.DarkAreaBrightness;
    }

    /// <summary>
    /// Static and singleton events keep a reference to every subscribed handler, so each
    /// subscription added during the session is removed here to stop callbacks into a destroyed
    /// Game.
    /// </summary>
    private void OnDestroy()
    {
        MultiplayerClient.Instance.ConnectionLost -= MultiplayerOnConnectionLost;
        MultiplayerClient.Instance.LoginFailed -= MultiplayerOnLoginFailed;
        MultiplayerClient.Instance.NetworkErrorHappened -= OnNetworkErrorHappened;
        MultiplayerClient.Instance.TeleportStarted -= OnTeleportStarted;
        MultiplayerClient.Instance.Reconnected -= OnReconnected;
        MultiplayerClient.Instance.SubscribeChunksFailed -= OnSubscribeChunksFailed;
        MultiplayerClient.Instance.HardDisconnectEvent -= OnHardDisconnected;
        ProgressBar.Instance.CancelButtonClicked -= ProgressBarOnCancelButtonClicked;
        ProgressBar.Instance.TipsIconClicked -= SetProgressBarTip;

        if (Globals.IsSurvival)
        {
            DroppableItem.ItemPickedUp -= DroppableItemOnItemPickedUp;
            Block.Clicked -= BlockOnClicked;

            if (Player != null)
            {
                Player.HealthsChanged -= _hud.PlayerEntityHealthsChanged;
                Player.Inventory.NotifyInventoryChanged -= _hud.Toolbox.SyncWithInventory;
                Player.NotifyPoisonStateChanged -= _hud.PlayerEntityPoisonChanged;
                Player.NotifyHungerStateChanged -= _hud.PlayerEntityHungerChanged;
            }

            if (_randomTicksController != null)
            {
                _randomTicksController.UnSubscribeEvent();
            }
        }

        if (!Globals.IsMultiplayerMode)
        {
            Chunk.NotifyAddNeedParticlesBlock -= AddNeedParticlesBlock;
            Chunk.NotifyRemoveNeedParticlesBlock -= RemoveNeedParticlesBlock;
        }

        ToolboxWnd.CloseButtonClicked -= ToolboxWndOnCloseButtonClicked;

        // Either singleton may already be gone during teardown, so the tick handler is only
        // detached when both still exist.
        if (TimeController.Instance != null && ParticleGenerator.Instance != null)
        {
            TimeController.Instance.Tick -= ParticleGenerator.Instance.UpdateTick;
        }

        MmediaAd.Instance().DestroyBannerAd();
    }

    /// <summary>
    /// Ordering matters here: time is initialized and paused before the map build starts and is
    /// only unpaused in ToolboxOnInitialized. The map-limits read can throw, in which case the
    /// session is torn down before any network or input handler is attached.
    /// </summary>
    public void Start()
    {
        Logger.Log(Logger.LogComponents.Game, "Game.cs - Start");

        InitOptions();

        Player.Model.ItemGo = _hud.GetComponentInChildren<ItemGO>();

        MapOptimizer.InitialBuildCompleted += MapOptimizerInitialBuildCompleted;

        GameClient gameClient = MultiplayerClient.Instance;
        gameClient.InitGameParams(Player);

        var playerPos = gameClient.GetPlayerPos();
        var seed = gameClient.GetSeed();
        var startTick = gameClient.GetStartTick();

        // Restores the world clock to the server's start tick and keeps it paused until the HUD is
        // ready.
        TimeController.Instance.Init(startTick);
        TimeController.Instance.Paused = true;
        _sunLightController = new SunLightController(Map, Environment, TimeController.Instance);

        Environment.Init(Globals.IsSurvival);

        Bounds2i bounds;
        // A FileProcessorException while reading map limits aborts the session: the item view,
        // player and multiplayer game are destroyed, the bar is hidden and the client is
        // hard-disconnected.
        try
        {
            bounds = gameClient.GetMapLimits();
        }
        catch (FileProcessorException)
        {
            Destroy(Player.Model.ItemGo.gameObject);
            Destroy(Player);
            Destroy(MultiplayerGame.Instance);
            ProgressBar.Instance.Enabled = false;
            MultiplayerClient.Instance.HardDisconnect();
            return;
        }

        // Captured before the build subscription so the first progress callback already has the
        // base value.
        _startProgress = ProgressBar.Instance.Progress;
        MapOptimizer.InitialBuildProgressChanged += OnMapOptimizerInitialBuildProgressChanged;

        MapOptimizer.Init(gameClient.GetChunkProvider(), seed, playerPos, bounds);

        // Particle bookkeeping hooks are attached only outside multiplayer mode; OnDestroy
        // detaches them under the same condition.
        if (!Globals.IsMultiplayerMode)
        {
            Chunk.NotifyAddNeedParticlesBlock += AddNeedParticlesBlock;
            Chunk.NotifyRemoveNeedParticlesBlock += RemoveNeedParticlesBlock;
        }

        ProgressBar.Instance.CancelButtonClicked += ProgressBarOnCancelButtonClicked;
        ProgressBar.Instance.TipsIconClicked += SetProgressBarTip;

        MultiplayerClient.Instance.ConnectionLost += MultiplayerOnConnectionLost;
        MultiplayerClient.Instance.LoginFailed += MultiplayerOnLoginFailed;
        MultiplayerClient.Instance.NetworkErrorHappened += OnNetworkErrorHappened;
        MultiplayerClient.Instance.TeleportStarted += OnTeleportStarted;
        MultiplayerClient.Instance.Reconnected += OnReconnected;
        MultiplayerClient.Instance.SubscribeChunksFailed += OnSubscribeChunksFailed;
        MultiplayerClient.Instance.HardDisconnectEvent += OnHardDisconnected;

        UserInput.Move += UserInputOnMove;
        _hud.Joystick.PositionChanged += UserInputOnMove;
        UserInput.Jump += UserInputOnJump;
        UserInput.Look += UserInputOnLook;
        UserInput.Build += UserInputOnBuild;
        UserInput.Dig += UserInputOnDig;
        UserInput.DigStart += UserInputDigStart;
        UserInput.DigStop += UserInputDigStop;

        // Switching between walking and flying from input is only allowed outside survival mode.
        if (!Globals.IsSurvival)
        {
            UserInput.MoveModeChanged += UserInputOnMoveModeChanged;
        }

        UserInput.Select += UserInputOnSelect;
        UserInput.EscapePressed += UserInputOnEscapePressed;
    }

    /// <summary>
    /// Pairs with OnNetworkErrorHappened: an error shows the loader and blocks input, a reconnect
    /// hides it and restores input.
    /// </summary>
    private void OnReconnected()
    {
        Logger.Log(Logger.LogComponents.Game, "Game - OnReconnected");
        HideLoader();
    }

    private void OnNetworkErrorHappened()
    {
        Logger.Log(Logger.LogComponents.Game, "Game - OnNetworkErrorHappened");
        ShowLoader();
    }

    /// <summary>
    /// One-shot handler: OnTeleportStarted subscribes it and it unsubscribes itself, so each
    /// teleport produces exactly one finish callback here.
    /// </summary>
    private void OnTeleportFinished()
    {
        Logger.Log(Logger.LogComponents.Game, "Game - OnTeleportFinished");
        MultiplayerClient.Instance.TeleportFinished -= OnTeleportFinished;

        MapOptimizer.HideChunkletsAfterTeleport();

        HideLoader();
    }

    private void OnTeleportStarted()
    {
        Logger.Log(Logger.LogComponents.Game, "Game - OnTeleportStarted");
        MultiplayerClient.Instance.TeleportFinished += OnTeleportFinished;
        // Teleport uses a darker overlay (0.6) than the default 0.3 used for network errors.
        ShowLoader(0.6f);
    }

    /// <summary>
    /// Disables HUD and input, shows the loader and fades the screen to the given opacity over 0.2
    /// seconds.
    /// </summary>
    private void ShowLoader(float opacity = 0.3f)
    {
        SetInputState(false);
        _hud.Loader.Enabled = true;
        _hud.Fading(true, 0.2f, opacity);
    }

    private void HideLoader()
    {
        SetInputState(true);
        _hud.Loader.Enabled = false;
        _hud.Fading(false, 0.2f, 1f);
    }

    /// <summary>
    /// Returns true only when the text parses as an int: "12" gives true, "1 2", "" and null give
    /// false; the parsed value is discarded.
    /// </summary>
    public bool CheckCorrectChunkPosition(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }

        int value;
        bool isParsed = int.TryParse(text, out value);

        return isParsed;
    }

    #endregion

    #region Pause Handling

    /// <summary>
    /// Ignored while the HUD is fading, while already paused, or in multiplayer mode; otherwise
    /// stores the pause flag and opens the game menu, which also pauses time outside multiplayer.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (_hud.Fade || _pause || Globals.IsMultiplayerMode)
        {
            return;
        }
        _pause = pause;
        MenuButtonOnClick();
    }

    #endregion

    #region HandleServerErrors

    /// <summary>
    /// Unsubscribes itself so it runs once, disconnects and clears the progress bar, then shows the
    /// error; closing the message leads to ExitWndOnClosed, which hard-disconnects and loads the
    /// menu.
    /// </summary>
    private void OnSubscribeChunksFailed(ActionError error)
    {
        MultiplayerClient.Instance.SubscribeChunksFailed -= OnSubscribeChunksFailed;

        MultiplayerClient.Instance.Disconnect();
        if (ProgressBar.Instance != null && ProgressBar.Instance.Enabled)
        {
            ProgressBar.Instance.Enabled = false;
            ProgressBar.Instance.Reset();
        }

        MessageWnd message = _hud.MessageWnd;
        // When the fade overlay is up, the message window is moved under the fade panel's
        // transform before it is shown.
        if (_hud.Fade)
        {
            var fade = _hud.FadeObject.GetComponent<UIPanel>();
            message.transform.parent = fade.transform;
        }

        message.Show(LangResources.Errors.Error, MultiplayerClient.Instance.GetErrorLoginMessage(error));
        message.Closed += ExitWndOnClosed;
    }

    /// <summary>
    /// Same flow as OnSubscribeChunksFailed, except a non-empty server message is shown as given
    /// and only an empty or null one falls back to the text derived from the error code.
    /// </summary>
    private void MultiplayerOnLoginFailed(ActionError error, string message)
    {
        MultiplayerClient.Instance.LoginFailed -= MultiplayerOnLoginFailed;

        MultiplayerClient.Instance.Disconnect();
        if (ProgressBar.Instance != null && ProgressBar.Instance.Enabled)
        {
            ProgressBar.Instance.Enabled = false;
            ProgressBar.Instance.Reset();
        }

        MessageWnd messageWnd = _hud.MessageWnd;
        if (_hud.Fade)
        {
            var fade = _hud.FadeObject.GetComponent<UIPanel>();
            messageWnd.transform.parent = fade.transform;
        }

        messageWnd.Show(LangResources.Errors.Error,
                        String.IsNullOrEmpty(message) ? MultiplayerClient.Instance.GetErrorLoginMessage(error) : message);
        messageWnd.Closed += ExitWndOnClosed;
    }

    /// <summary>
    /// Forwarded from the static Chunk event, so the chunk itself keeps the list of blocks that
    /// need particles.
    /// </summary>
    public void AddNeedParticlesBlock(InteractableItem interactableItem, Chunk chunk)
    {
        chunk.AddNeedParticlesBlock(interactableItem);
    }

    /// <summary>
    /// Removes the block from the chunk's list and also clears any particle already spawned at its
    /// position.
    /// </summary>
    public void RemoveNeedParticlesBlock(InteractableItem interactableItem, Chunk chunk)
    {
        chunk.RemoveNeedParticlesBlock(interactableItem);
        ParticleGenerator.Instance.RemoveParticle(interactableItem.Position);
    }
    #endregion

    #region City, Options

    /// <summary>
    /// Maps build progress 0..100 onto the part of the bar not yet used; with _startProgress 40 and
    /// progress 50 it sets 40 + 60 * 50 / 100 = 70, and 100 always reaches 100. Integer division
    /// truncates.
    /// </summary>
    private void OnMapOptimizerInitialBuildProgressChanged(int progress)
    {
        ProgressBar.Instance.SetProgress(_startProgress + (100 - _startProgress) * progress / 100);
    }

    /// <summary>
    /// Runs once when the initial map build finishes: unsubscribes itself and starts HUD
    /// initialization, whose Initialized event continues in ToolboxOnInitialized; the HUD button
    /// handlers are attached only now.
    /// </summary>
    private void MapOptimizerInitialBuildCompleted()
    {
        MapOptimizer.InitialBuildCompleted -= MapOptimizerInitialBuildCompleted;

        _hud.Initialized += ToolboxOnInitialized;
        _hud.Init();

        _hud.MenuBtnClick += MenuButtonOnClick;
        _hud.Toolbox.Hotkeys.ShowPaletteBtnClicked += ToolboxOnShowPaletteBtnClicked;
        ToolboxWnd.CloseButtonClicked += ToolboxWndOnCloseButtonClicked;
        _hud.JumpBtnPress += HUDJumpBtnOnPress;
        _hud.SneakBtnClick += HUDSneakBtnOnClick;
        _hud.SneakBtnPress += HUDSneakBtnOnPress;

        _hud.FlyBtnClick += FlyBtnOnClick;
    }

    /// <summary>
    /// Last step of loading. It wires the survival windows, restores flight from the stored option,
    /// enables input only if the player is alive, then unpauses time, enables the player and
    /// destroys the progress bar.
    /// </summary>
    private void ToolboxOnInitialized()
    {
        print("ToolboxOnInitialized");

        if (Globals.IsSurvival)
        {
            _hud.Toolbox.Inventory.CraftButtonClicked += InventoryOnCraftButtonClicked;
            _hud.Toolbox.Inventory.ArmorButtonClicked += InventoryOnArmorButtonClicked;
            _hud.Toolbox.Craft.CraftButtonClicked += CraftOnCraftButtonClicked;
            _hud.Toolbox.Furnace.NotifyChunkChanged += OnChunkChanged;
            _hud.Toolbox.Chest.NotifyChunkChanged += OnChunkChanged;

            _hud.ArmorUI.SetValue(Player.Inventory.TotalArmorValue);
            _hud.LivesUI.SetValue(Player.Health);

            // Replays each active potion through the player's add-effect notification so effects
            // that existed before loading also reach listeners such as the HUD.
            foreach (var potionEffect in Player.ActivePotions)
            {
                Player.DoNotifyAddPotionEffect(Potion.GetPotion(potionEffect.Value.PotionId));
            }
        }
        else
        {
            _hud.Toolbox.Inventory.Initialize();
        }

        // The banner's vertical offset is the position-info height divided by the UI-to-screen
        // ratio, rounded up.
        MmediaAd.Instance().LoadBannerAd(MmediaAd.BannerAdType.STANDARD,
                                         MmediaAd.AdLayout.BOTTOM,
                                         0,
                                         Mathf.CeilToInt(_hud.PositionInfo.Height / Tools.NGUIScreenRatio),
                                         false);

        _hud.InitChatWindow();

        Player.Inventory.SetHotBarCount(Hotkeys.Count);

        // Flight state comes from the option saved by OnQuitToTitle, so a player who left while
        // flying starts flying again.
        Player.IsGravity = !OptionsStorage.IsFlying;

        _hud.IsFlyMode = !Player.IsGravity;

        _hud.Toolbox.SetActiveHotkey(Player.Inventory.CurrentItemIndex);

        // A dead player gets the HUD and input left disabled.
        SetInputState(!Player.IsDead);
        _hud.Initialized -= ToolboxOnInitialized;

        TransformExtensions.DestroyComponentRecursively<UIStretch>(_hud.transform);

        TimeController.Instance.Paused = false;
        Player.Enabled = true;
        Resources.UnloadUnusedAssets();
        GameSceneLoader.Destroy();
        _hud.Fading(false, 0, 1);
        // The short delay lets the current frame finish with the progress bar still present.
        Destroy(ProgressBar.Instance.gameObject, 0.01f);
    }

    /// <summary>
    /// Unsubscribed before loading so the handler cannot run twice; ExitWndOnClosed and QuitToTitle
    /// remove it first because they load the menu themselves.
    /// </summary>
    public void OnHardDisconnected()
    {
        MultiplayerClient.Instance.HardDisconnectEvent -= OnHardDisconnected;
        Application.LoadLevel("Menu");
    }

    private void OnChunkChanged(Chunk chunk)
    {
        chunk.WasChanged = true;
    }

    /// <summary>
    /// Cancel during loading leaves the map, logs out and disconnects in that order; the resulting
    /// disconnect events drive the move back to the menu.
    /// </summary>
    private void ProgressBarOnCancelButtonClicked()
    {
        ProgressBar.Instance.CancelButtonClicked -= ProgressBarOnCancelButtonClicked;
        MultiplayerClient.Instance.LeaveMap();
        MultiplayerClient.Instance.Logout();
        MultiplayerClient.Instance.Disconnect();
    }

    private void SetProgressBarTip()
    {
        string tip = Tools.GetNextTip();
        ProgressBar.Instance.TipText = tip;
    }

    /// <summary>
    /// Applies stored display and control options. Fog starts at 90% of the fog end distance: an
    /// end of 60 gives a start of 54. withHUD is true only when called after the options window
    /// closes.
    /// </summary>
    private void InitOptions(bool withHUD = false)
    {
        Camera.main.camera.farClipPlane = OptionsStorage.MainCameraFarClip;
        RenderSettings.fog = true;
        RenderSettings.fogEndDistance = OptionsStorage.FogDistance;
        RenderSettings.fogStartDistance = RenderSettings.fogEndDistance * 0.9f;

        Environment.Clouds.SetActive(OptionsStorage.EnableClouds);

        // Relighting the whole map is costly, so it runs only when the brightness option actually
        // changed since the last call.
        if (Math.Abs(_prevDarkAreaBrightness - OptionsStorage.DarkAreaBrightness) > Single.Epsilon)
        {
            LightComputer.SetLightCoef(OptionsStorage.DarkAreaBrightness);
            _sunLightController.UpdateMap();
            _prevDarkAreaBrightness = OptionsStorage.DarkAreaBrightness;
        }

        // Autojump is expressed as step height: 1.0 lets the player walk up a full block, 0.5 does
        // not.
        Player.StepHeight = OptionsStorage.Autojump ? 1.0f : 0.5f;
        if (withHUD)
        {
            _hud.SetLeftRightHandedMode();
        }

        _hud.Joystick.Visible = !OptionsStorage.HideMovePad;
    }

    /// <summary>
    /// The game menu handler unsubscribes itself and hides the menu on every result;
    /// MenuButtonOnClick subscribes it again each time the menu opens.
    /// </summary>
    private void GameMenuWndOnClosed(GameMenuWnd.Result result)
    {
        _hud.GameMenuWnd.Closed -= GameMenuWndOnClosed;
        _hud.GameMenuWnd.Enabled = false;

        switch (result)
        {
            case GameMenuWnd.Result.BackToGame:

                SetInputState(true);
                UserInput.Lock = false;
                if (Globals.IsMultiplayerMode == false)
                {
                    // Time is resumed 0.1 seconds after the menu closes, and only outside
                    // multiplayer, matching the pause done in MenuButtonOnClick.
                    this.DelayedStartPause(TimeController.ResumeTime, 0.1f);
                }
                _pause = false;

                break;

            case GameMenuWnd.Result.PlayersList:
                _hud.PlayersListWnd.Enabled = true;
                _hud.PlayersListWnd.SetPlayers(MultiplayerClient.Instance.EnemiesInfo);
                _hud.PlayersListWnd.Closed += PlayersListWndOnClosed;
                break;

            case GameMenuWnd.Result.Options:
                _hud.OptionsWnd.Enabled = true;
                _hud.OptionsWnd.EnableBackground();
                _hud.OptionsWnd.Closed += OptionsWndOnClosed;
                break;

            // The connection-lost and hard-disconnect handlers are removed before disconnecting so
            // this intentional disconnect neither shows an error dialog nor loads the menu a
            // second time. The fly state is saved before the player state goes away, and
            // _allowLoadScene is set before LoadMenu so the coroutine does not wait.
            case GameMenuWnd.Result.QuitToTitle:
                MultiplayerClient.Instance.ConnectionLost -= MultiplayerOnConnectionLost;
                MultiplayerClient.Instance.HardDisconnectEvent -= OnHardDisconnected;
                HUD.Instance.ChatWnd.Enabled = false;
                HUD.Instance.SystemMessagesWnd.Enabled = false;
                Player.Enabled = false;
                MultiplayerClient.Instance.LeaveMap();
                MultiplayerClient.Instance.Logout();
                OnQuitToTitle();
                MultiplayerClient.Instance.Disconnect();
                _allowLoadScene = true;
                LoadMenu();

                break;

            // Any result outside the four handled values throws.
            default:
                throw new ArgumentOutOfRangeException("result");
        }
    }

    private void OnQuitToTitle()
    {
        OptionsStorage.IsFlying = !Player.IsGravity;
    }

    private void LoadMenu()
    {
        StartCoroutine(LoadMenuCoroutine());
    }

    /// <summary>
    /// Fades out if not already faded and, in multiplayer, waits in 0.1-second steps until the
    /// client is disconnected. It then loads Menu asynchronously but holds activation until
    /// _allowLoadScene is true; both callers set it first, so that loop normally passes at once.
    /// </summary>
    System.Collections.IEnumerator LoadMenuCoroutine()
    {
        if (!_hud.Fade)
        {
            _hud.Fading(true, 0.05f, 1f);
            yield return new WaitForSeconds(0.05f);
        }

        if (Globals.IsMultiplayerMode)
        {
            while (MultiplayerClient.Instance.IsConnected)
            {
                yield return new WaitForSeconds(0.1f);
            }
        }

        _loadMenuAsync = Application.LoadLevelAsync("Menu");
        _loadMenuAsync.allowSceneActivation = false;

        while (!_allowLoadScene)
        {
            yield return new WaitForSeconds(0.1f);
        }

        _loadMenuAsync.allowSceneActivation = true;
        yield return _loadMenuAsync;
    }

    /// <summary>
    /// Closes any open toolbox window first so the game menu is the only window shown, then
    /// disables input; time is paused 0.1 seconds later outside multiplayer.
    /// </summary>
    private void MenuButtonOnClick()
    {
        if (ToolboxWnd.IsShowing)
        {
            ShowToolbox(Toolbox.WindowType.None);
        }

        _hud.GameMenuWnd.Enabled = true;
        _hud.GameMenuWnd.Closed += GameMenuWndOnClosed;
        SetInputState(false);
        if (Globals.IsMultiplayerMode == false)
        {
            this.DelayedStart(TimeController.PauseTime, 0.1f);
        }
    }

    /// <summary>
    /// Runs once per subscription. It closes every window that may be open, including the game
    /// menu, players list, message, input and options windows, clears the progress bar and shows a
    /// connection error whose closing leads to ExitWndOnClosed.
    /// </summary>
    private void MultiplayerOnConnectionLost()
    {
        Logger.Log(Logger.LogComponents.Game, "Game - MultiplayerOnConnectionLost");
        MultiplayerClient.Instance.ConnectionLost -= MultiplayerOnConnectionLost;

        Screen.sleepTimeout = -2;
        _hud.Loader.Enabled = false;
        if (_hud.Fade)
        {
            _hud.Fading(false, 0.5f, 1f);
        }

        if (GameMenuWnd.IsShowing)
        {
            _hud.GameMenuWnd.Close();
        }

        if (PlayersListWnd.IsShowing)
        {
            _hud.PlayersListWnd.Close();
        }

        if (DefaultWnd.IsShowing)
        {
            _hud.MessageWnd.Close(DefaultWnd.Result.LeftButton);
            _hud.InputWnd.Close(DefaultWnd.Result.LeftButton);
        }

        if (OptionsWnd.IsShowing)
        {
            _hud.OptionsWnd.Close();
        }

        if (ProgressBar.Instance != null && ProgressBar.Instance.Enabled)
        {
            ProgressBar.Instance.Enabled = false;
            ProgressBar.Instance.Reset();
        }

        _hud.MessageWnd.Show(LangResources.Errors.Error, LangResources.Errors.ErrorConnection);
        _hud.MessageWnd.Closed += ExitWndOnClosed;

        // Input is disabled 0.1 seconds later, after the window closes above have run their own
        // handlers, some of which may turn input back on.
        this.DelayedStart(() => { SetInputState(false); }, 0.1f);
    }

    /// <summary>
    /// Removes the hard-disconnect handler before calling HardDisconnect so that handler does not
    /// load Menu immediately; the fade and wait in LoadMenuCoroutine then handle the scene change.
    /// </summary>
    private void ExitWndOnClosed(DefaultWnd.Result result)
    {
        _hud.MessageWnd.Closed -= ExitWndOnClosed;
        MultiplayerClient.Instance.HardDisconnectEvent -= OnHardDisconnected;
        MultiplayerClient.Instance.HardDisconnect();

        _allowLoadScene = true;
        LoadMenu();
    }

    private void PlayersListWndOnClosed()
    {
        _hud.PlayersListWnd.Closed -= PlayersListWndOnClosed;
        UserInput.Enabled = true;
        _hud.Enabled = true;
    }

    #endregion

    #region Toolbox

    /// <summary>
    /// Dispatches on the clicked block id: one id starts sleeping, one opens crafting with every
    /// recipe, one opens a chest and two open a furnace, each bound to the tile entity at the
    /// clicked position. Any other id is ignored.
    /// </summary>
    private void BlockOnClicked(byte blockId, Vector3i position, byte metadata)
    {
        switch (blockId)
        {
            case 26:
                Sleep(position, metadata);
                break;
            case 58:
                ShowToolbox(Toolbox.WindowType.Craft);
                _hud.Toolbox.Craft.SetRecipesList(CraftingFactory.Instance.AllRecipes);
                break;
            case 54:
                var chestTileEntity = Map.GetChunk(Chunk.ToChunkPosition(position)).GetChunkBlockTileEntity<ChestTileEntity>(position);
                ShowToolbox(Toolbox.WindowType.Chest);
                _hud.Toolbox.Chest.Initialize(chestTileEntity);
                break;
            case 61:
            case 62:
                var furnaceTileEntity =
                    Map.GetChunk(Chunk.ToChunkPosition(position)).GetChunkBlockTileEntity<FurnaceTileEntity>(position);
                ShowToolbox(Toolbox.WindowType.Furnace);
                _hud.Toolbox.Furnace.Initialize(furnaceTileEntity);
                break;
        }
    }

    /// <summary>
    /// When sleeping is allowed, the player is placed one block below the clicked position facing
    /// against the bed direction, and input and gravity are switched off while the screen fades
    /// over 1.5 seconds. At 2 seconds position, view, gravity and input are restored.
    /// </summary>
    private void Sleep(Vector3i position, byte metadata)
    {
        if (Player.CanSleep())
        {
            _playerSleeping = true;
            var currentRotation = Player.Head.transform.localRotation;
            var currentPosition = Player.transform.position;

            var bedDirection = BedBlock.GetDirectionV3i(metadata);
            
            Player.SetPosition(position + Vector3i.Down);
            Player.SpawnBedPosition = position;
            Player.Look(Quaternion.LookRotation(-(Vector3)bedDirection));
            UserInput.Enabled = false;
            Player.IsGravity = false;

            _hud.Fading(true, 1.5f, 1f);

            if (!NeedToWakeUp())
            {
                this.DelayedStart(() =>
                    {
                        // Rounds the tick count down to a multiple of 24000 and adds 23399; for
                        // 50000 ticks that is 48000 + 23399 = 71399. It is skipped when
                        // NeedToWakeUp moved a mob instead.
                        TimeController.Instance.Init(TimeController.Instance.Ticks / 24000 * 24000 + 23399);
                    }, 1.5f);
            }

            this.DelayedStart(() =>
            {
                _playerSleeping = false;
                Player.SetPosition(currentPosition);
                Player.Look(currentRotation);
                _hud.Fading(false, 0.5f, 1f);
                Player.IsGravity = true;
                UserInput.Enabled = true;
            }, 2f);
        }
        else
        {
            // On refusal, a nearby enemy selects the monsters message, otherwise the night-only
            // message.
            HUD.Instance.SystemMessagesWnd.Add(Player.IsEnemyNearby() ? LangResources.Messages.YouCantSleepMonstersNearby : LangResources.Messages.YouCanOnlySleepAtNight, Color.yellow,
                                      UIWidget.Pivot.Right);
        }
    }

    /// <summary>
    /// Scans every chunk in the map grid and returns the first EntityMob whose senses can see the
    /// player, in x-then-z chunk order and entity-list order; returns null when none can. Null grid
    /// cells are skipped.
    /// </summary>
    private Mob GetFirstAggressiveMob()
    {
        Mob mob;

        Chunk chunk;
        Chunk[,] chunksColumn = Map.Chunks;
        int x, lengthX = chunksColumn.GetLength(0);
        int z, lengthZ = chunksColumn.GetLength(1);

        for (x = 0; x < lengthX; x++)
        {
            for (z = 0; z < lengthZ; z++)
            {
                chunk = chunksColumn[x, z];
                if (chunk == null) { continue; }

                for (var i = 0; i < chunk.Entities.Count; i++)
                {
                    mob = chunk.Entities[i] as EntityMob;
                    if (ReferenceEquals(mob, null)) { continue; }

                    if (mob.EntitySenses.CanSee(Player, true))
                    {
                        return mob;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns false unless Tools.GetBoolWithProbability(0.05f) returns true and a mob that sees
    /// the player exists. In that case the mob is hidden for 2 seconds and moved to the player's
    /// position offset by random x and z amounts from Randomizer.Next(3, 10), at the height-map
    /// height of that column.
    /// </summary>
    private bool NeedToWakeUp()
    {
        if (!Tools.GetBoolWithProbability(0.05f)) { return false; }

        var mob = GetFirstAggressiveMob();
        if (mob == null) { return false; }

        Logger.Log("Moving: " + mob.name);

        // The mob is hidden before the chunk checks, so the early returns below still leave it
        // reactivated after 2 seconds, just not moved.
        mob.gameObject.SetActive(false);
        this.DelayedStart(() => mob.gameObject.SetActive(true), 2f);

        var playerPos = Player.Position;
        var chunk = Player.Chunk;
        if (chunk == null) { return false; }

        var deltaX = chunk.Randomizer.Next(3, 10);
        var deltaZ = chunk.Randomizer.Next(3, 10);
        playerPos += new Vector3(deltaX, 0, deltaZ);

        var mapPos = Vector3i.Unity2MapPosition(playerPos);
        chunk = Map.GetChunk(Chunk.ToChunkPosition(mapPos));
        if (chunk == null) { return false; }

        var localPos = Chunk.ToLocalPosition(mapPos);
        var deltaY = chunk.HeightMap[localPos.x][localPos.z];
        Logger.Log("DeltaX: " + deltaX + "; DeltaY: " + deltaY + "; DeltaZ: " + deltaZ);

        playerPos.y = deltaY;
        mob.Position = playerPos;

        return true;
    }

    /// <summary>
    /// Acts as a toggle: closes any open toolbox window, otherwise opens the inventory, refreshing
    /// it first in survival.
    /// </summary>
    private void ToolboxOnShowPaletteBtnClicked()
    {
        if (ToolboxWnd.IsShowing)
        {
            ShowToolbox(Toolbox.WindowType.None);
        }
        else
        {
            if (Globals.IsSurvival)
            {
                _hud.Toolbox.Inventory.Initialize();
            }
            ShowToolbox(Toolbox.WindowType.Inventory);
        }
    }

    private void ToolboxWndOnCloseButtonClicked()
    {
        ShowToolbox(Toolbox.WindowType.None);
    }

    /// <summary>
    /// Opening a window disables input at once and zeroes movement, while closing re-enables input
    /// only 0.1 seconds later; top buttons, joystick and, in split control mode, the crosshair
    /// follow the window state.
    /// </summary>
    private void ShowToolbox(Toolbox.WindowType windowType)
    {
        _hud.ShowToolboxWindow(windowType);

        if (ToolboxWnd.IsShowing)
        {
            UserInput.Enabled = false;
            Player.SetStrafingAndForward(0f, 0f);
        }
        else
        {
            this.DelayedStart(() => { UserInput.Enabled = true; }, 0.1f);
        }

        _hud.SetTopButtonsState(!ToolboxWnd.IsShowing);
        _hud.Joystick.Enabled = !ToolboxWnd.IsShowing;

        if (OptionsStorage.IsSplitControlMode)
        {
            _hud.Cross.gameObject.SetActive(!ToolboxWnd.IsShowing);
        }
    }

    /// <summary>
    /// Flips the HUD flag and gravity separately, so both stay consistent only while they start in
    /// agreement.
    /// </summary>
    private void FlyBtnOnClick()
    {
        _hud.IsFlyMode = !_hud.IsFlyMode;
        Player.IsGravity = !Player.IsGravity;
    }

    /// <summary>
    /// A tap toggles sneaking by reading the player's current state, while HUDSneakBtnOnPress
    /// follows the button's held state.
    /// </summary>
    private void HUDSneakBtnOnClick()
    {
        if (Player.IsSneaking)
        {
            UserInputOnCrouchReleased();
        }
        else
        {
            UserInputOnCrouchPressed();
        }
    }

    private void HUDSneakBtnOnPress(bool state)
    {
        if (!state)
        {
            UserInputOnCrouchReleased();
        }
        else
        {
            UserInputOnCrouchPressed();
        }
    }

    private void HUDJumpBtnOnPress(bool state)
    {
        Player.IsJumping = state;
    }

    private void InventoryOnCraftButtonClicked()
    {
        ShowToolbox(Toolbox.WindowType.Craft);
        _hud.Toolbox.Craft.SetRecipesList(CraftingFactory.Instance.SimpleRecipes);
    }

    private void InventoryOnArmorButtonClicked()
    {
        ShowToolbox(Toolbox.WindowType.Armor);
        _hud.Toolbox.Armor.Initialize();
    }

    private void CraftOnCraftButtonClicked(Recipe recipe)
    {
        CraftingFactory.Instance.DoCraft(recipe, Player.Inventory);
    }

    /// <summary>
    /// A stack that exists but holds no item is ignored, while a null stack is passed on to clear
    /// the current item; the name label updates only for hotkey picks with the toolbox closed.
    /// </summary>
    private void ToolboxOnSelect(ItemStack itemStack, bool isHotkey)
    {
        if (itemStack != null && itemStack.Item == null)
        {
            return;
        }

        Player.SetCurrentItem(itemStack);

        if (itemStack != null && isHotkey == true && ToolboxWnd.IsShowing == false)
        {
            _hud.Toolbox.Hotkeys.BlockNameLabel.Text = itemStack.DisplayItemName;
        }
    }

    /// <summary>
    /// While the HUD is disabled, the armor display is kept hidden even after its value is
    /// refreshed.
    /// </summary>
    private void OnArmorChanged()
    {
        _hud.ArmorUI.SetValue(Player.Inventory.TotalArmorValue);
        _hud.InitChatWindow();
        if (!_hud.Enabled && _hud.ArmorUI.Enabled)
        {
            _hud.ArmorUI.Enabled = false;
        }
    }

    #endregion

    #region Debug

    /// <summary>
    /// Debug teleport: blocks input and asks for coordinates in a numeric keyboard;
    /// TeleportInputWndOnClosed handles the answer.
    /// </summary>
    private void PositionInfoOnPositionBarClicked()
    {
        SetInputState(false);
        _hud.InputWnd.Show(LangResources.Common.Teleport, LangResources.Messages.Teleport, null, false,
                      LangResources.Windows.Ok,
                      LangResources.Windows.Cancel, 0, UIInput.KeyboardType.NumbersAndPunctuation,
                      false, false, true, false);
        _hud.InputWnd.Closed += TeleportInputWndOnClosed;
    }

    private void TeleportInputWndOnClosed(DefaultWnd.Result result, string coordinates)
    {
        SetInputState(true);
        _hud.InputWnd.Closed -= TeleportInputWndOnClosed;

        switch (result)
        {
            case DefaultWnd.Result.LeftButton:

                // Splitting on single spaces means "100 -50" teleports to (100, -50), while "100
                // -50" with two spaces gives three parts and is reported as an error.
                string[] coordArray = coordinates.Split(new char[] { ' ' });

                int x, z;
                if (coordArray.Length == 2 && int.TryParse(coordArray[0], out x) && int.TryParse(coordArray[1], out z) &&
                    x >= int.MinValue && x <= int.MaxValue && z >= int.MinValue && z <= int.MaxValue)
                {
                    MultiplayerClient.Instance.Teleport(new Vector2i(x, z));
                }
                else
                {
                    _hud.MessageWnd.Show(LangResources.Errors.Error, LangResources.Errors.TeleportError);
                    _hud.MessageWnd.Closed += TeleportErrorMessageWndOnClosed;
                }

                break;

            // Cancel just closes the dialog with input already restored above.
            case DefaultWnd.Result.RightButton:
                break;

            default:
                throw new ArgumentOutOfRangeException("result");
        }
    }

    /// <summary>
    /// After a bad entry the error window reopens the coordinate dialog, so the user can retry
    /// until cancelling.
    /// </summary>
    private void TeleportErrorMessageWndOnClosed(DefaultWnd.Result result)
    {
        _hud.MessageWnd.Closed -= TeleportErrorMessageWndOnClosed;
        PositionInfoOnPositionBarClicked();
    }

    #endregion

    #region Input

    /// <summary>
    /// In survival, item id 225 or a ready-to-eat state starts the eat animation and id 231 a
    /// different dig animation, and both return before any block is targeted. Otherwise the start
    /// block is recorded only when no entity target is active.
    /// </summary>
    private void UserInputDigStart(Ray ray)
    {
        if (Globals.IsSurvival)
        {
            if (Player.ReadyToEat ||
                (Player.Inventory.CurrentItem != null &&
                 Player.Inventory.CurrentItem.ItemId == 225))
            {
                Player.Model.ItemGo.EatAnimation(false);
                _hud.HideHighlightBlock(Map, ray);
                return;
            }

            if (Player.Inventory.CurrentItem != null &&
                Player.Inventory.CurrentItem.ItemId == 231)
            {
                Player.Model.ItemGo.DigAnimation(true);
                _hud.HideHighlightBlock(Map, ray);
                return;
            }
        }

        Player.Model.ItemGo.DigAnimation(false);

        if (_target == null)
        {
            _digStartedBlockPosition = RayBoxCollision.Raycast(Map, true, ray);

            _hud.HighlightBlock(Map, ray, true);
        }
    }

    /// <summary>
    /// The release half of digging. In survival it finishes eating or skips digging for the same
    /// item ids as UserInputDigStart. Otherwise a block breaks only when the release ray hits the
    /// same block recorded at dig start, so dragging onto another block breaks nothing.
    /// </summary>
    private void UserInputOnDig(Ray digDirection)
    {
        if (Globals.IsSurvival)
        {
            if (Player.ReadyToEat ||
                (Player.Inventory.CurrentItem != null &&
                 Player.Inventory.CurrentItem.ItemId == 225))
            {
                Player.Eat();
                Player.Model.ItemGo.StopEatAnimation();
                return;
            }

            Player.Model.ItemGo.StopEatAnimation();
            if (Player.Inventory.CurrentItem != null &&
                Player.Inventory.CurrentItem.ItemId == 231)
            {
                return;
            }
        }

        Vector3i? digEndPosition = RayBoxCollision.Raycast(Map, true, digDirection);
        if (digEndPosition != null && _digStartedBlockPosition != null &&
            _digStartedBlockPosition == digEndPosition)
        {
            var digBlock = Map.GetBlock(digEndPosition.Value);

            // The light level used for breaking comes from the cell found by the second raycast,
            // which passes false instead of true.
            var lightSourcePosition = RayBoxCollision.Raycast(Map, false, digDirection);

            var blockTypeData = Map.GetBlockData(lightSourcePosition.Value);

            float light = 1;

            if (!blockTypeData.IsStub)
            {
                // The index is the larger of sky light plus the sun offset, floored at 0, and
                // block light: sky 15 with offset -11 gives 4, and block light 7 then selects
                // entry 7. A stub cell keeps full light 1.
                light = LightComputer.LightCoef[
                                   Mathf.Max(Mathf.Max(0, blockTypeData.SkyLight + SunLightController.CurrentLightLevelOffset), (int)blockTypeData.BlockLight)];
            }

            DigBlock(Map, digBlock, digEndPosition.Value, light);
        }

        _hud.HideHighlightBlock(null, default(Ray));
    }

    /// <summary>
    /// Refuses to dig in a spawn chunk and queues the restriction message onto the main thread.
    /// Otherwise a breakable block always breaks and notifies the player and map, but drops are
    /// harvested only when the inventory can harvest that block.
    /// </summary>
    public void DigBlock(Map map, Block block, Vector3i position, float light)
    {
        if (map.GetChunk(Chunk.ToChunkPosition(position)).IsSpawnChunk)
        {
            var message = Language.Get(string.Format("ActionError.{0}", ActionError.SPAWN_ZONE_RESTRICTION));
            ThreadProcessor.AddTask(() => { HUD.Instance.SystemMessagesWnd.Add(message, Color.yellow, UIWidget.Pivot.Right); },
                                    ThreadProcessor.Priority.MainThread);
        }
        else
        {
            if (block != null && block.CanBlockBreak())
            {
                if (global::Player.Instance.Inventory.CanHarvestBlock(block))
                {
                    block.HarvestBlock(Map, position);
                }
                block.BreakBlock(Map, position, light);
                Player.OnBlockDestroyed();
                Map.NotifyBlockChange(position);
            }
        }
    }

    /// <summary>
    /// Stops every dig-related animation and highlight and clears the entity target, so the next
    /// dig start may record a block again.
    /// </summary>
    private void UserInputDigStop(Ray? ray)
    {
        Player.Model.ItemGo.StopDigAnimation();

        if (Globals.IsSurvival)
        {
            Player.Model.ItemGo.StopEatAnimation();
        }

        if (ray != null)
        {
            _hud.HideHighlightBlock(Map, ray.Value);
        }
        else
        {
            _hud.HideHighlightBlock(null, default(Ray));
        }

        _target = null;
    }

    /// <summary>
    /// Finds the nearest collidable entity along the ray within Globals.InteractionDistance.
    /// Candidates come from the player's box stretched along the look direction and grown by one
    /// block; an entity whose grown box already contains the ray origin gets distance 0 and wins
    /// over any hit further out.
    /// </summary>
    private Entity Raycast(Ray buildDirection)
    {
        Entity entity = null;
        Vector3 beginning = buildDirection.origin;
        Vector3 end = buildDirection.direction;

        float maxDistance = Globals.InteractionDistance;
        var possibleCollisionsList = Map.GetEntitiesWithinAABBExcludingEntity(Player,
                                                                              Player.BoundingBox.AddCoord(end.x * maxDistance,
                                                                                                          end.y * maxDistance,
                                                                                                          end.z * maxDistance)
                                                                                    .Expand(1.0f, 1.0f, 1.0f));

        for (int i = 0; i < possibleCollisionsList.Count; i++)
        {
            var currentEntity = possibleCollisionsList[i];
            if (currentEntity.CanBeCollidedWith)
            {
                float collisionBorderSize = currentEntity.CollisionBorderSize;
                AABB expandedBoundingBox = currentEntity.BoundingBox.Expand(collisionBorderSize,
                                                                            collisionBorderSize,
                                                                            collisionBorderSize);
                if (expandedBoundingBox.IsVec3Inside(beginning))
                {
                    if (0.0f <= maxDistance)
                    {
                        entity = currentEntity;
                        maxDistance = 0.0f;
                    }
                }
                else
                {
                    // A miss is reported as float.MaxValue, so only real hits closer than the best
                    // so far replace the current entity.
                    float distance = RayBoxCollision.RayBoxIntersection(buildDirection, expandedBoundingBox.Center,
                                                                        expandedBoundingBox.Size);
                    if (distance < float.MaxValue && distance < maxDistance)
                    {
                        entity = currentEntity;
                        maxDistance = distance;
                    }
                }
            }
        }

        return entity;
    }

    /// <summary>
    /// An entity found by the raycast is attacked only when no block is hit or the hit block is
    /// farther away by squared distance, and an item whose OnItemUse returns true consumes the
    /// action. Otherwise the block under the ray gets an action, and only when
    /// Map.PerformActionOnBlock returns false is the held item used on it.
    /// </summary>
    private void UserInputOnBuild(Ray buildDirection)
    {
        _target = Raycast(buildDirection);

        if (_target != null)
        {
            var blockPosition = RayBoxCollision.Raycast(Map, true, buildDirection);

            if ((blockPosition.HasValue &&
                 Vector3i.DistanceSquared(blockPosition.Value, Player.Position3i) >
                 Vector3i.DistanceSquared(_target.Position3i, Player.Position3i)) ||
                !blockPosition.HasValue)
            {
                Player.Model.ItemGo.BuildAnimation(true);

                var currentItem = Player.Inventory.CurrentItem;

                if (currentItem != null && currentItem.OnItemUse(Map, _target))
                {
                    return;
                }

                var livingEntity = _target as LivingEntity;
                if (livingEntity != null && currentItem != null)
                {
                    currentItem.HitEntity(livingEntity, Player);
                }

                Player.AttackTarget(_target);
                return;
            }
        }

        Player.Model.ItemGo.BuildAnimation(true);
        bool performActionOnBlock = !Map.PerformActionOnBlock(buildDirection);
        if (!performActionOnBlock)
        {
            return;
        }

        if (Player.Inventory.CurrentItem != null && Player.Model.ItemGo.ItemStack != null)
        {
            Map.UseItem(buildDirection, Player.Inventory.CurrentItem);
        }
    }

    private void UserInputOnJump()
    {
        Player.IsJumping = true;
    }

    private void JoystickOnJumpButtonPressed(bool state)
    {
        if (state)
        {
            Player.IsJumping = true;
        }
        else
        {
            Player.IsJumping = false;
        }
    }

    /// <summary>
    /// Touches from the finger currently driving the joystick are ignored so moving does not also
    /// turn the view.
    /// </summary>
    private void UserInputOnLook(Quaternion rotation, int fingerIndex)
    {
        if (fingerIndex != _hud.Joystick.WorkingFinger)
        {
            Player.Look(rotation);
        }
    }

    /// <summary>
    /// Passes y first and negated x second, so a joystick value of (1, 0) becomes
    /// SetStrafingAndForward(0, -1).
    /// </summary>
    private void UserInputOnMove(Vector2 position)
    {
        Player.SetStrafingAndForward(position.y, -position.x);
    }

    private void UserInputOnMoveModeChanged(bool isFlyMode)
    {
        Player.IsGravity = !isFlyMode;
        _hud.IsFlyMode = isFlyMode;
    }

    private void UserInputOnSelect(bool state, Ray ray)
    {
        if (_target != null)
        {
            return;
        }

        if (state)
        {
            _hud.HighlightBlock(Map, ray, false);
        }
        else
        {
            _hud.HideHighlightBlock(Map, ray);
        }
    }

    /// <summary>
    /// The same button means crouch while walking and descend while flying, decided by whether
    /// gravity is on.
    /// </summary>
    private void UserInputOnCrouchReleased()
    {
        if (Player.IsGravity)
        {
            Player.CrouchReleased();
        }
        else
        {
            Player.IsMoveDown = false;
        }
    }

    private void UserInputOnCrouchPressed()
    {
        if (Player.IsGravity)
        {
            Player.Crouch();
        }
        else
        {
            Player.IsMoveDown = true;
        }
    }

    /// <summary>
    /// Escape does nothing while a dialog, report, players, options or help window is up or the
    /// player sleeps. It closes an open toolbox, closes the game menu by running its handler with
    /// BackToGame, and otherwise opens the menu after 0.1 seconds with input locked until
    /// BackToGame unlocks it.
    /// </summary>
    private void UserInputOnEscapePressed()
    {
        if (DefaultWnd.IsShowing || ReportAbuseWnd.IsShowing || PlayersListWnd.IsShowing || OptionsWnd.IsShowing ||
            HelpWnd.IsShowing || _playerSleeping)
        {
            return;
        }

        if (ToolboxWnd.IsShowing)
        {
            ShowToolbox(Toolbox.WindowType.None);

            SetInputState(true);

            return;
        }

        if (GameMenuWnd.IsShowing)
        {
            GameMenuWndOnClosed(GameMenuWnd.Result.BackToGame);
        }
        else
        {
            this.DelayedStart(MenuButtonOnClick, new WaitForSeconds(0.1f));
            UserInput.Lock = true;
        }
    }

    /// <summary>
    /// The single switch for HUD and input. Disabling is immediate and zeroes movement, while
    /// enabling first syncs the input's rotation with the player's current view and then enables
    /// input 0.01 seconds later.
    /// </summary>
    private void SetInputState(bool state)
    {
        Logger.Log(Logger.LogComponents.Game, "Game - SetInputState(" + state + ")");

        _hud.Enabled = state;
        if (state)
        {
            // Иначе вращение камеры будет происходить относительно Y=0. Это позиция, 
            // когда камера направлена строго горизонтально.
            float pitch = global::Player.Instance.Rotation.eulerAngles.x;
            // Euler x is reported in 0..360, so a slight upward look of 350 degrees becomes -10,
            // keeping pitch continuous around the horizon.
            if (pitch > 90f)
            {
                pitch -= 360f;
            }
            UserInput.RotationAngle = new Vector2(global::Player.Instance.Rotation.eulerAngles.y, pitch);

            this.DelayedStart(() => { UserInput.Enabled = true; }, 0.01f);
        }
        else
        {
            UserInput.Enabled = false;
            Player.SetStrafingAndForward(0f, 0f);
        }
    }

    /// <summary>
    /// Reapplies every option including the HUD handedness, then resumes time 0.1 seconds later.
    /// </summary>
    private void OptionsWndOnClosed()
    {
        _hud.OptionsWnd.Closed -= OptionsWndOnClosed;
        SetInputState(true);

        InitOptions(true);

        this.DelayedStartPause(TimeController.ResumeTime, 0.1f);
    }

    #endregion

    /// <summary>
    /// The item is disposed only when the inventory accepts it and its stack is emptied; a full or
    /// partial pickup failure detaches it and puts it half a block above the player. The chunk is
    /// marked changed only if that left it with no entities.
    /// </summary>
    private void DroppableItemOnItemPickedUp(DroppableItem droppableItem)
    {
        if (Player.Inventory.AddItemStackToInventory(droppableItem.ItemStack) &&
            droppableItem.ItemStack.StackSize == 0)
        {
            droppableItem.Dispose();
            if (droppableItem.Chunk.Entities.Count == 0)
            {
                droppableItem.Chunk.WasChanged = true;
            }
        }
        else
        {
            droppableItem.transform.parent = null;
            droppableItem.transform.position = Player.transform.position + _droppableItemCorrectPosVector;
        }

        _hud.Toolbox.SyncWithInventory();
    }

    /// <summary>
    /// Handles only the first memory warning, since it unsubscribes itself. It logs heap and map
    /// sizes, sends an analytics event with device and memory figures, then forces garbage
    /// collection and unloads unused assets.
    /// </summary>
    private void MemoryControllerOnMemoryWarning()
    {
        _memoryController.MemoryWarning -= MemoryControllerOnMemoryWarning;
        Logger.Log("GetMonoHeapSize=" + Profiler.GetMonoHeapSize());
        Logger.Log("GetMonoUsedSize=" + Profiler.GetMonoUsedSize());
        Logger.Log("GetRuntimeMemorySize(Map)=" + Profiler.GetRuntimeMemorySize(Map));

        var mapName = "MemoryWarning";
        var arr = new Dictionary<string, string>
                      {
                          { "GameMode", Globals.IsMultiplayerMode ? "Multiplayer" : (Globals.IsSurvival ? "Survival" : "Singleplayer") },
                          { "DeviceModel", SystemInfo.deviceModel },
                          { "OSversion", SystemInfo.operatingSystem },
                          { "UnusedMemory", Profiler.GetTotalUnusedReservedMemory().ToString() },
                          { "AllocatedMemory", Profiler.GetTotalAllocatedMemory().ToString() },
                          { "ReservedMemory", Profiler.GetTotalReservedMemory().ToString() },
                          { "SystemMemory", SystemInfo.systemMemorySize.ToString() },
                          { "MapName", Globals.WorldName }
                      };

        Flurry.LogEventWithParameters(mapName, arr);

        GC.Collect();
        Resources.UnloadUnusedAssets();
    }
}
