/*
 * Runs the client side of a multiplayer session as a single instance that exists only in
 * multiplayer mode. It connects MultiplayerClient events to the map, HUD and chat, and local input
 * and map edits to the client. Enemies maps each remote player id to a pooled Enemy. Network
 * callbacks that may arrive off the main thread run Unity work directly when already on it, or
 * queue it through ThreadProcessor. Event processing is enabled once the map's initial build
 * completes, and the local position is sent on ticks throttled by CheckMoveEventPeriod.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Enums;
using Assets.Scripts.Localizations;
using Assets.Scripts.Tools;
using protocol;
using UnityEngine;

public class MultiplayerGame : MonoBehaviour
{
    /// <summary>
    /// Keys are the server player ids from PlayerInfo.Id; this dictionary is only changed from the
    /// main thread.
    /// </summary>
    public Dictionary<int, Enemy> Enemies { get; private set; }
    public static MultiplayerGame Instance { get; private set; }

    private HUD _hud;

    [SerializeField] private Enemy _enemyPrefab;
    [SerializeField] private Map _map;
    [SerializeField] private PlayerInput _userInput;
    [SerializeField] private MapOptimizer _mapOptimizer;

    private bool _chatWndIsShowing;
    private bool _reportAbuseIsShowing;
    private bool _digStarted;

    private long _lastMoveEventTick;
    private GameObjectPool<Enemy> _enemiesCache;

    /// <summary>
    /// Outside multiplayer mode the component removes itself, and the return skips the rest of
    /// setup.
    /// </summary>
    private void Awake()
    {
        if (!Globals.IsMultiplayerMode)
        {
            Destroy(this);
            return;
        }

        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // A second instance throws instead of replacing the first; OnDestroy clears Instance
            // so that a later scene can create a new one.
            throw new InvalidOperationException("Duplicate MultiplayerGame");
        }

        Enemies = new Dictionary<int, Enemy>();
        var enemiesParent = new GameObject("Enemies", typeof(UIPanel));
        // Enemies taken from this pool are created under the "Enemies" GameObject.
        _enemiesCache = new GameObjectPool<Enemy>(_enemyPrefab.gameObject, enemiesParent);
    }

    private void SubscribeMultiplayer()
    {
        if (MultiplayerClient.Instance == null)
        {
            return;
        }

        MultiplayerClient.Instance.ChatMsgReceived += ChatHistory.Add;
        MultiplayerClient.Instance.ChatMsgReceived += ShowChatMessage;
        MultiplayerClient.Instance.ChatFailed += InstanceOnChatFailed;
        MultiplayerClient.Instance.PopupMessage += MultiplayerOnPopupMessage;
        MultiplayerClient.Instance.PlayersListReceived += OnPlayersListReceived;
        MultiplayerClient.Instance.EnemyMoved += OnEnemyMoved;
        MultiplayerClient.Instance.EnemyActioned += OnEnemyActioned;
        MultiplayerClient.Instance.EnemyJoinedRoom += OnEnemyJoinedRoom;
        MultiplayerClient.Instance.PlayerLeftRoom += OnPlayerLeftRoom;
        MultiplayerClient.Instance.ModifiedBlock += OnModifiedBlock;
        MultiplayerClient.Instance.GraphicsInitializedResponse += MultiplayerOnGraphicsInitializedResponse;
        MultiplayerClient.Instance.ConnectionLost += MultiplayerOnConnectionLost;
        MultiplayerClient.Instance.SetChunkProperty += OnChunkPropertyChanged;

        TimeController.Instance.Tick += UpdateTick;
    }

    /// <summary>
    /// Besides removing every handler, this hard-disconnects a client that is still connected.
    /// </summary>
    private void UnsubscribeMultiplayer()
    {
        if (MultiplayerClient.Instance == null)
        {
            return;
        }

        MultiplayerClient.Instance.ChatMsgReceived -= ChatHistory.Add;
        MultiplayerClient.Instance.ChatMsgReceived -= ShowChatMessage;
        MultiplayerClient.Instance.ChatFailed -= InstanceOnChatFailed;
        MultiplayerClient.Instance.PopupMessage -= MultiplayerOnPopupMessage;
        MultiplayerClient.Instance.PlayersListReceived -= OnPlayersListReceived;
        MultiplayerClient.Instance.EnemyMoved -= OnEnemyMoved;
        MultiplayerClient.Instance.EnemyActioned -= OnEnemyActioned;
        MultiplayerClient.Instance.EnemyJoinedRoom -= OnEnemyJoinedRoom;
        MultiplayerClient.Instance.PlayerLeftRoom -= OnPlayerLeftRoom;
        MultiplayerClient.Instance.ModifiedBlock -= OnModifiedBlock;
        MultiplayerClient.Instance.GraphicsInitializedResponse -= MultiplayerOnGraphicsInitializedResponse;
        MultiplayerClient.Instance.ConnectionLost -= MultiplayerOnConnectionLost;
        MultiplayerClient.Instance.SetChunkProperty -= OnChunkPropertyChanged;

        if (MultiplayerClient.Instance.IsConnected)
        {
            MultiplayerClient.Instance.HardDisconnect();
        }

        TimeController.Instance.Tick -= UpdateTick;
    }

    private void OnChunkPropertyChanged(Vector2i chunkPosition, bool isSpawn)
    {
        // Changes to chunks that are not loaded are ignored.
        if (!_map.IsChunkPresent(chunkPosition))
        {
            return;
        }

        Chunk chunk = _map.GetChunk(chunkPosition);
        chunk.IsSpawnChunk = isSpawn;
    }

    private void OnDestroy()
    {
        if (Globals.IsMultiplayerMode)
        {
            MultiplayerClient.Instance.ProcessEvents = true;
        }
        ChatHistory.Clear();
        UnsubscribeMultiplayer();
        // Instance is cleared last, after the client handlers have been removed.
        Instance = null;
    }

    /// <summary>
    /// Subscriptions come before RefreshEnemies, so players already known to the client get Enemy
    /// objects and later joins arrive through the events.
    /// </summary>
    private void Start()
    {
        _mapOptimizer.InitialBuildCompleted += MapOptimizerInitialBuildCompleted;

        _hud = HUD.Instance;

        _hud.ReportAbuseBtnClick += ShowAbuseWindow;
        _hud.ChatBtnClick += NewMessageWndShow;

        SubscribeMultiplayer();

        _userInput.Build += UserInputBuild;
        _userInput.DigStart += UserInputDigStart;
        _userInput.DigStop += UserInputDigStop;

        _map.SetBlockEvent += SetBlock;
        _map.UseBlockEvent += UseBlock;

        RefreshEnemies();
    }

    private void MapOptimizerInitialBuildCompleted()
    {
        // Runs once: it removes itself, reports the player's position to the server, and only then
        // lets the client process events.
        _mapOptimizer.InitialBuildCompleted -= MapOptimizerInitialBuildCompleted;
        Vector3 position;
        float rotationX, rotationY;

        Player.Instance.GetCurrentPositionAndRotation(out position, out rotationX, out rotationY);

        MultiplayerClient.Instance.GraphicsInitialized(Vector3.one, position, Vector3.up);
        MultiplayerClient.Instance.ProcessEvents = true;
    }

    private void UpdateTick()
    {
        Vector3 position;
        float rotationX;
        float rotationY;

        // Sends nothing while the player is disabled, has no position, graphics are not yet
        // initialised on the server, or the throttle period has not passed; short-circuiting means
        // the position is only read when the player is enabled.
        if (!Player.Instance.Enabled || !Player.Instance.GetCurrentPositionAndRotation(out position, out rotationX, out rotationY) || !MultiplayerClient.Instance.IsGraphicsInitialized || !CheckMoveEventPeriod())
        {
            return;
        }

        MultiplayerClient.Instance.MyLocationChanged(position, rotationX, rotationY);
        _lastMoveEventTick = TimeController.Instance.Ticks;
    }

    private bool CheckMoveEventPeriod()
    {
        // The tick count is scaled by 50 before being compared; 3 ticks since the last send give
        // 150, which passes when MinTimeBetweenMoveAction is 150 or less. _lastMoveEventTick
        // starts at 0.
        return (TimeController.Instance.Ticks - _lastMoveEventTick) * 50L >= Globals.MinTimeBetweenMoveAction;
    }

    /// <summary>
    /// Ids already present are ignored. Setting Info runs Enemy.Init, so the pooled object is
    /// placed and named before it is registered.
    /// </summary>
    private void AddEnemy(PlayerInfo enemyInfo)
    {
        if (Enemies.ContainsKey(enemyInfo.Id))
        {
            return;
        }

        Enemy enemy = _enemiesCache.Get();
        enemy.Info = enemyInfo;
        Enemies.Add(enemyInfo.Id, enemy);
    }

    private void ShowChatMessage(int playerId, string message)
    {
        string playerName;
        // Remote ids use the enemy's name, the local player's own id uses the stored option name,
        // and any other id is dropped with a warning.
        if (Enemies.ContainsKey(playerId))
        {
            playerName = Enemies[playerId].Id;
        }
        else if (playerId == MultiplayerClient.Instance.PlayerId)
        {
            playerName = OptionsStorage.PlayerName;
        }
        else
        {
            Logger.LogWarning(Logger.LogComponents.Multiplayer,
                              string.Format("Player with id: {0} is not listed in Enemies dictionary", playerId));
            return;
        }
        HUD.Instance.ChatWnd.Add(string.Format("{0}> {1}", playerName, message));
    }

    private void InstanceOnChatFailed(ActionError actionError)
    {
        string localizedMessage;
        // Only the two known errors are shown to the user; any other value is logged and nothing
        // is displayed.
        switch (actionError)
        {
            case ActionError.INVALID_CHAT_MESSAGE:
                localizedMessage = LangResources.Errors.InvalidChatMessage;
                break;
            case ActionError.BAD_WORD:
                localizedMessage = LangResources.Errors.BadWord;
                break;
            default:
                Logger.LogError(Logger.LogComponents.Multiplayer,
                                "Uncaught ActionError in InstanceOnChatFailed");
                return;
        }
        HUD.Instance.SystemMessagesWnd.Add(localizedMessage, Color.yellow, UIWidget.Pivot.Right);
    }

    /// <summary>
    /// Undoes NewMessageWndShow: the handler is removed and controls are unlocked before the result
    /// is read, so this happens even when an unknown result throws.
    /// </summary>
    private void ChatInputWndOnClosed(DefaultWnd.Result result, string message = null)
    {
        _chatWndIsShowing = false;
        _hud.InputWnd.Closed -= ChatInputWndOnClosed;
        SetControlsState(true);
        _userInput.Lock = false;
        switch (result)
        {
            case DefaultWnd.Result.RightButton:
                break;
            case DefaultWnd.Result.LeftButton:
                Logger.LogWarning("SendNewChatMessage: ", message);
                MultiplayerClient.Instance.SendChatMessage(message);
                break;
            default:
                throw new ArgumentOutOfRangeException("result");
        }
    }

    private void SetControlsState(bool state)
    {
        _hud.Enabled = state;
        SetinputState(state);
    }

    /// <summary>
    /// Enabling is deferred by 0.01 s through DelayedStart, while disabling is immediate and also
    /// zeroes the player's movement.
    /// </summary>
    private void SetinputState(bool state)
    {
        if (state)
        {
            this.DelayedStart(() =>
            {
                _userInput.Enabled = true;
            }, .01f);
        }
        else
        {
            _userInput.Enabled = false;
            Player.Instance.SetStrafingAndForward(0, 0);
        }
    }

    private void OnEnemyActioned(int enemyId, ActionType enemyAction)
    {
        Enemy enemy;
        // Ids that are unknown, for example from a player who has already left, are ignored.
        Enemies.TryGetValue(enemyId, out enemy);
        if (ReferenceEquals(enemy, null))
        {
            return;
        }

        // Runs at once on the main thread; otherwise it is queued for ThreadProcessor to run
        // there.
        if (ThreadProcessor.IsMainThread)
        {
            enemy.Action(enemyAction);
        }
        else
        {
            ThreadProcessor.AddTask(() => enemy.Action(enemyAction));
        }
    }

    private void OnEnemyMoved(int id, pPlayerPosition mPlayerPosition)
    {
        Enemy enemy;
        Enemies.TryGetValue(id, out enemy);
        if (ReferenceEquals(enemy, null))
        {
            return;
        }

        Vector3 pos = Chunk.ToWorldPosition(mPlayerPosition);
        // The scaled yaw becomes the Y Euler angle passed to MoveTo.
        Vector3 rot = new Vector3(0, mPlayerPosition.yaw * 1.4055399f);
        // Always queued, even when already on the main thread.
        ThreadProcessor.AddTask(() => enemy.MoveTo(pos, rot));
    }

    private void OnModifiedBlock(BlockInfo blockInfo)
    {
        // The message gives chunk coordinates plus block coordinates within the chunk, which are
        // combined below into a world position.
        Vector2i pos = new Vector2i(blockInfo.chunkX, blockInfo.chunkZ);

        if (!_map.IsChunkPresent(pos))
        {
            return;
        }

        Vector3i pos2 = Chunk.ToWorldPosition(pos, new Vector3i(blockInfo.x, blockInfo.y, blockInfo.z));
        // A block type of 0 means removal: the existing block, if any, is broken; any other type
        // is placed and the map recomputed.
        if (blockInfo.blockType != 0)
        {
            var block = new BlockData(blockInfo.blockType, blockInfo.BlockData, 1, 1);
            _map.SetBlockAndRecompute(block, pos2);
        }
        else
        {
            Block existingBlock = _map.GetBlock(pos2);
            if (existingBlock != null)
            {
                existingBlock.BreakBlock(_map, pos2, null, false);
            }
        }

        CheckPlayerOverlapped(pos2);
    }

    private void CheckPlayerOverlapped(Vector3i point)
    {
    }

    private void OnEnemyJoinedRoom(PlayerInfo playerInfo)
    {
        if (ThreadProcessor.IsMainThread)
        {
            AddEnemy(playerInfo);
        }
        else
        {
            ThreadProcessor.AddTask(() => AddEnemy(playerInfo));
        }
    }

    private void OnPlayerLeftRoom(int id)
    {
        // Checked twice: here to avoid queuing needless work, and again inside the action, because
        // another leave event for the same id may already have removed the enemy before a queued
        // action runs.
        if (Enemies.ContainsKey(id))
        {
            Action act = () =>
                {
                    if (Enemies.ContainsKey(id))
                    {
                        var enemy = Enemies[id];
                        ChatHistory.Remove(enemy.Info.Name);
                        // The Enemy goes back to the pool, where OnPutToPool deactivates it for
                        // later reuse.
                        _enemiesCache.Put(enemy);
                        Enemies.Remove(id);
                    }
                };

            if (ThreadProcessor.IsMainThread)
            {
                act();
            }
            else
            {
                ThreadProcessor.AddTask(act);
            }
        }
    }

    private void OnPlayersListReceived(IEnumerable<PlayerInfo> playerInfos)
    {
        // The argument is not used; RefreshEnemies reads the client's EnemiesInfo, adding new
        // players and updating the Info of known ones.
        RefreshEnemies();
    }

    /// <summary>
    /// Local block edits reported by the map are forwarded to the server unchanged.
    /// </summary>
    private void SetBlock(Vector3i cursorPos, byte blockId, byte prevBlockId, byte blockData, byte prevBlockData)
    {
        MultiplayerClient.Instance.SetBlock(cursorPos, blockId, prevBlockId, blockData, prevBlockData);
    }

    private void UseBlock(Vector3i cursorPos)
    {
        MultiplayerClient.Instance.UseBlock(cursorPos);
    }

    private void MultiplayerOnPopupMessage(string s)
    {
        // Open menu, player list and options windows are closed so that the warning is the only
        // window; controls stay disabled until PopupWndOnClosed.
        if (GameMenuWnd.IsShowing)
        {
            _hud.GameMenuWnd.Close();
        }

        if (PlayersListWnd.IsShowing)
        {
            _hud.PlayersListWnd.Close();
        }

        if (OptionsWnd.IsShowing)
        {
            _hud.OptionsWnd.Close();
        }

        _hud.MessageWnd.Show(LangResources.Messages.Warning, s);
        _hud.MessageWnd.Closed += PopupWndOnClosed;
        SetControlsState(false);
        Player.Instance.SetStrafingAndForward(0, 0);
    }

    private void MultiplayerOnGraphicsInitializedResponse()
    {
        MultiplayerClient.Instance.StartPing();
    }

    private void MultiplayerOnConnectionLost()
    {
        Logger.Log(Logger.LogComponents.Multiplayer, "MultiplayerGame - MultiplayerOnConnectionLost");
        // Handles the event once; closing the report window with Cancel runs
        // ReportAbuseWndOnClosed, which restores the controls.
        MultiplayerClient.Instance.ConnectionLost -= MultiplayerOnConnectionLost;
        if (ReportAbuseWnd.IsShowing)
        {
            _hud.ReportAbuseWnd.Close(ReportAbuseWnd.Result.Cancel);
        }
    }

    private void NewMessageWndShow()
    {
        _chatWndIsShowing = true;
        // Leaves room for the "name> " prefix built in ShowChatMessage: with a limit of 100 and a
        // 4-letter name the input allows 94 characters.
        int maxMessageLength = Globals.ChatMessageMaxLength - 2 - OptionsStorage.PlayerName.Length;
        Logger.LogForcibly("Max chat message length: " + maxMessageLength);
        _hud.InputWnd.Show(Language.Get("MultiplayerGame_YOUR_MESSAGE"), null, Language.Get("MultiplayerGame_ENTER_MESSAGE"),
                           false, LangResources.Windows.Ok, LangResources.Windows.Cancel, maxMessageLength,
                           UIInput.KeyboardType.Default);
        _hud.InputWnd.Closed += ChatInputWndOnClosed;
        // Input stays locked and the HUD disabled until ChatInputWndOnClosed runs.
        _userInput.Lock = true;
        _hud.SetEnabled(HUD.HUDComponents.All, false);
        SetinputState(false);
    }

    private void PopupWndOnClosed(DefaultWnd.Result result)
    {
        _hud.MessageWnd.Closed -= PopupWndOnClosed;
        SetControlsState(true);
    }

    private void RefreshEnemies()
    {
        foreach (var newEnemy in MultiplayerClient.Instance.EnemiesInfo)
        {
            Enemy enemy;
            Enemies.TryGetValue(newEnemy.Key, out enemy);
            if (enemy == null)
            {
                AddEnemy(newEnemy.Value);
            }
            else
            {
                enemy.Info = newEnemy.Value;
            }
        }
    }

    /// <summary>
    /// Undoes ShowAbuseWindow; on Report it sends the chosen player's id and the typed text.
    /// </summary>
    private void ReportAbuseWndOnClosed(ReportAbuseWnd.Result result)
    {
        _reportAbuseIsShowing = false;
        _hud.ReportAbuseWnd.Closed -= ReportAbuseWndOnClosed;
        SetControlsState(true);
        _userInput.Lock = false;
        switch (result)
        {
            case ReportAbuseWnd.Result.Cancel:
                break;
            case ReportAbuseWnd.Result.Report:
                int playerId = _hud.ReportAbuseWnd.SelectedItem.GetValue<PlayerInfo>().Id;
                string message = _hud.ReportAbuseWnd.Input.text;
                MultiplayerClient.Instance.ReportAbuse(playerId, message);
                break;
            default:
                throw new ArgumentOutOfRangeException("result");
        }
    }

    private void ShowAbuseWindow()
    {
        _reportAbuseIsShowing = true;
        Player.Instance.SetStrafingAndForward(0, 0);
        // Offers every remote player known to the client, not only those that have an Enemy
        // object.
        _hud.ReportAbuseWnd.Show(MultiplayerClient.Instance.EnemiesInfo.Select(x => x.Value).ToList());
        _hud.ReportAbuseWnd.Closed += ReportAbuseWndOnClosed;
        SetControlsState(false);
        _userInput.Lock = true;
    }

    private void UserInputBuild(Ray buildDirection)
    {
    }

    private void UserInputDigStart(Ray ray)
    {
        MultiplayerClient.Instance.ActionPerform(ActionType.HoldStart);
        _digStarted = true;
    }

    /// <summary>
    /// HoldFinish is sent only after a matching HoldStart, so a stop with no dig in progress sends
    /// nothing; the ray may be null.
    /// </summary>
    private void UserInputDigStop(Ray? ray)
    {
        if (_digStarted)
        {
            MultiplayerClient.Instance.ActionPerform(ActionType.HoldFinish);
            _digStarted = false;
        }
    }

    public void DestroyEnemies()
    {
        foreach (var enemy in Enemies)
        {
            // Each GameObject is destroyed outright instead of being returned to the pool.
            Destroy(enemy.Value.gameObject);
        }
    }
}
