/*
 * Keeps one persistent network client that connects to the game server, signs in as a guest, and
 * turns server events into C# events for the rest of the game. Outgoing requests are built as
 * protocol actions and pass through Send to a NetworkWorker; incoming events come back from the
 * worker's queue through Receive and run either inline or on ThreadProcessor. Sign-in is a chain
 * of one-shot handlers: protocol setup, then login or registration, then optional nickname change.
 * A ping coroutine watches for a silent link, and a table of pending chunk subscriptions is
 * checked every ten seconds to report requests that got no data. ClientVersionUtil compares dotted
 * version strings number by number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Globalization;
using Assets.Scripts.Enums;
using Assets.Scripts.Localizations;
using static Assets.Scripts.Enums.LangResources;
using Assets.Scripts.Map;
using UnityEngine;
using protocol;

public class MultiplayerClient : MonoBehaviour, GameClient {
    /// <summary>
    /// Must match the PingCoroutine method name: Unity starts and stops string-named coroutines by
    /// looking the name up, and StopCoroutine(string) only stops coroutines started with the string
    /// overload.
    /// </summary>
    private const string PingCoroutineName = "PingCoroutine";
    /// <summary>
    /// Age limit for a pending chunk request, in TimeController ticks, compared against the tick
    /// stored when the chunk was subscribed.
    /// </summary>
    private const int PendingTimeout = 400;
    /// <summary>
    /// Seconds between two passes of CheckPendingChunks.
    /// </summary>
    private const int CheckTimeoutDelay = 10;
    /// <summary>
    /// In DateTime ticks of 100 ns, so 400,000,000 ticks is 40 seconds of waiting for a ping reply
    /// after the last send.
    /// </summary>
    public static long ConnectTimeout = 400000000L;

   
    /// <summary>
    /// Created lazily by Connect and kept across reconnects; most methods that send or reconnect
    /// assume it already exists.
    /// </summary>
    private NetworkWorker _worker;


    public event Action HardDisconnectEvent;
    public event Action Reconnected;
    public event Action<Vector2i> RemovePendingChunk;
    public event Action<long, string> RegisterOk;
    public event Action<ActionError> RegisterFailed;
    public event Action<ActionError> ChangeNicknameFailed;
    public event Action ChangeNicknameOk;
    public event Action SetupProtocolOk;
    public event Action<Constants.ClientUpdateUrgency> SetupProtocolFail;
    public event Action<ActionError, string> LoginFailed;
    public event Action<int> LoginOk;
    public event Action RoomJoined;
    public event Action RoomJoinFailed;
    public event Action<PlayerInfo> EnemyJoinedRoom;
    public event Action ConnectionLost;
    public event Action RemoteLogout;
    public event Action GraphicsInitializedResponse;
    public event Action<IEnumerable<PlayerInfo>> PlayersListReceived;
    public event Action NetworkErrorHappened;
    public event Action TeleportStarted;
    public event Action TeleportFinished;
    public event Action<int> PlayerLeftRoom;
    public event Action<int, pPlayerPosition> EnemyMoved;
    public event Action<int, ActionType> EnemyActioned;
    public event Action PlayerMovedResponse;
    public event Action<int, string> ChatMsgReceived;
    public event Action<ActionError> ChatFailed;
    public event Action<string> PopupMessage;
    public event Action<IEnumerable<BlockInfo>> ModifiedBlocks;
    public event Action<BlockInfo> ModifiedBlock;
    public event Action<Vector2i, Assets.Scripts.Map.Map.ChunkContent, bool> SetDownloadedChunk;
    public event Action<Vector2i, bool> SetChunkProperty;
    public event Action<ActionError> SubscribeChunksFailed;

    public static MultiplayerClient Instance { get; private set; }

    public int PlayerId { get; set; }

    public long SessionSecret { get; set; }

    public Vector3 PlayerPosition { get; set; }

    public Quaternion PlayerRotation { get; set; }

    public string JoinedRoomName { get; protected set; }
    public bool IsLoggedIn { get; set; }

    /// <summary>
    /// Logs the address on every read, so each connect attempt shows which server was used.
    /// </summary>
    private string Host {
        get {
			Logger.LogForcibly("HOST: " + OptionsStorage.AkkaServerAddress);
			return OptionsStorage.AkkaServerAddress;
        }
    }

    private int Port {
        get { return 25565; }
    }

    /// <summary>
    /// Keeps a single live instance: a newer component destroys the earlier component (not its game
    /// object) and takes over Instance, and the object survives scene loads.
    /// </summary>
    private void Awake() {
        IsLoggedIn = false;
        if (Instance != null) {
            Logger.LogForcibly("!!! Destroying MultiplayerClient instance");
            Destroy(Instance);
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public readonly Dictionary<int, PlayerInfo> EnemiesInfo = new Dictionary<int, PlayerInfo>();

    public bool IsGraphicsInitialized { get; protected set; }

    /// <summary>
    /// Per-frame copy of Unity's game time.
    /// </summary>
    public float Time;
    /// <summary>
    /// Public so the ping reply handler can set it back to true; false means a ping is still
    /// waiting for an answer.
    /// </summary>
    public bool PingResponseReceived;
    /// <summary>
    /// Refreshed by every Send, so ping timing counts from the last outgoing message of any kind.
    /// </summary>
    private long _lastSendTime;

    private void Update() {
        Time = UnityEngine.Time.time;
    }

    /// <summary>
    /// Sends the logout while the worker still exists, then stops the worker and forgets known
    /// enemies.
    /// </summary>
    private void OnApplicationQuit() {
        if (Instance != null && IsLoggedIn) {
            Instance.Logout();
        }
        if (_worker != null) {
            _worker.StopWorker();
        }
        EnemiesInfo.Clear();
    }

    public bool IsConnected {
        get { return _worker != null && _worker.IsConnected; }
    }

    /// <summary>
    /// Returns true once the socket is open and the read, write and event-processing loops plus the
    /// ping coroutine are running; only TcpSocketException is turned into false, other exceptions
    /// propagate.
    /// </summary>
    public bool Connect(int recvTimeout = 2000) {
        if (_worker == null) {
            _worker = new NetworkWorker();
        }
        // Handlers are removed before being added so repeated Connect calls never stack duplicate
        // subscriptions; while the worker is reconnecting the existing wiring is left as it is.
        if (!_worker.Reconnecting) {
            _worker.EventsReceived -= Receive;
            _worker.ConnectionLost -= OnConnectionLost;
            _worker.Reconnected -= WorkerOnReconnected;
            _worker.EventsReceived += Receive;
            _worker.ConnectionLost += OnConnectionLost;
            _worker.Reconnected += WorkerOnReconnected;
        }
        try {
            var timeout = 2000;
            _worker.Connect(Host, Port, recvTimeout, timeout);
            _worker.Write();
            _worker.Read();

            StartCoroutine(_worker.ProcessReadEvents());

            StartPing();
            return true;
        }
        catch (TcpSocketException) {
            return false;
        }
    }

    /// <summary>
    /// Attaches the first links of the sign-in chain; UnsubscribeMultiplayer detaches them again
    /// together with the later links.
    /// </summary>
    private void SubscribeMultiplayer() {
        Logger.Log(Logger.LogComponents.ClientServer, "SubscribeMultiplayer");
        SetupProtocolOk += OnSetupProtocolOk;
        LoginFailed += OnLoginFailed;
    }

    /// <summary>
    /// Removing a handler that is not attached is a no-op, so this can run at any stage of the
    /// sign-in chain.
    /// </summary>
    public void UnsubscribeMultiplayer() {
        Logger.Log(Logger.LogComponents.ClientServer, "Un SubscribeMultiplayer");
        EnemiesInfo.Clear();
        SetupProtocolOk -= OnSetupProtocolOk;
        LoginFailed -= OnLoginFailed;
        LoginOk -= OnLoginForNickChangeOk;
        RegisterOk -= OnRegisterOk;
        ChangeNicknameOk -= OnChangeNicknameOk;
        ChangeNicknameFailed -= OnChangeNicknameFailed;    
    }

    /// <summary>
    /// Does nothing when already connected. On success the server's setup reply raises
    /// SetupProtocolOk, which drives OnSetupProtocolOk; on failure ConnectionLost is raised at
    /// once.
    /// </summary>
    public void ConnectAndLogin() {
        if (IsConnected == false) {
            var connected = Connect();
            if (connected) {
                SubscribeMultiplayer();
                SetupProtocol("GooglePlay", 4);
            } else {
                OnConnectionLost();
            }
        }
    }

    /// <summary>
    /// Chooses login when stored credentials exist; otherwise registers a guest with this device's
    /// identifier and an empty name, and OnRegisterOk finishes with the login.
    /// </summary>
    private void OnSetupProtocolOk() {
        Logger.Log(Logger.LogComponents.ClientServer, "Multiplayer - SetupProtocol Ok");
        if (Instance.CheckWhetherPlayerAlreadyRegistered()) {
            Logger.Log(Logger.LogComponents.ClientServer, "Multiplayer - Logging in");
            Login(true);
        } else {
            Logger.Log(Logger.LogComponents.ClientServer, "Multiplayer - registering");
            Instance.RegisterOk += OnRegisterOk;
            Instance.Register(true, SystemInfo.deviceUniqueIdentifier, string.Empty);
        }
    }

    /// <summary>
    /// Runs once after a reconnect: it removes itself, then asks the server to restore the previous
    /// session from PlayerId and SessionSecret instead of logging in again.
    /// </summary>
    private void OnSetupProtocolOkBeforeReconnect() {
        SetupProtocolOk -= OnSetupProtocolOkBeforeReconnect;
        var restoreAction = new RestoreSessionAction(PlayerId, SessionSecret);
        _worker.Send(restoreAction);
    }

    /// <summary>
    /// Detaches itself first so a later registration does not log in twice; credentials are stored
    /// only for the multiplayer client type, yet the login is sent in every case.
    /// </summary>
    private void OnRegisterOk(long authId, string authKey) {
        Instance.RegisterOk -= OnRegisterOk;
        if (Globals.ClientType == ClientType.MultiplayerClient) {
            OptionsStorage.AkkaServerAuthId = authId;
            OptionsStorage.AkkaServerAuthKey = authKey;
        }
        Login(true);
    }

    /// <summary>
    /// Graceful disconnect: the worker keeps its handlers and closes through its own coroutine.
    /// </summary>
    public void Disconnect() {
        UnsubscribeMultiplayer();
        if (_worker != null) {
            StartCoroutine(_worker.DisconnectCoroutine());
        }
    }

    /// <summary>
    /// HardDisconnectEvent fires before anything is torn down. The worker's handlers are then
    /// detached so no further events or loss notices reach this client, and all coroutines (ping,
    /// pending-chunk check, event processing) are stopped.
    /// </summary>
    public void HardDisconnect() {
        OnHardDisconnected();
        UnsubscribeMultiplayer();
        if (_worker != null) {
            _worker.EventsReceived -= Receive;
            _worker.ConnectionLost -= OnConnectionLost;
            _worker.Reconnected -= WorkerOnReconnected;

            _worker.HardDisconnect(false);
        }
        StopAllCoroutines();
    }

    public void OnHardDisconnected() {
        if(HardDisconnectEvent != null) {
            HardDisconnectEvent();
        }
    }

    /// <summary>
    /// Stops every coroutine of this client, ping and pending-chunk checks included, before the
    /// worker's reconnect loop starts.
    /// </summary>
    public void Reconnect() {
        StopAllCoroutines();
        StartCoroutine(_worker.ReconnectCoroutine());
    }

    /// <summary>
    /// Swaps the setup-success handler so the next SetupProtocolOk restores the session instead of
    /// starting a login, then sends the setup request, restarts the pending-chunk check (which
    /// clears the table) and raises Reconnected.
    /// </summary>
    private void WorkerOnReconnected() {
        Logger.LogForcibly("RECONNECTED!!!");
        SetupProtocolOk -= OnSetupProtocolOk;
        SetupProtocolOk += OnSetupProtocolOkBeforeReconnect;
        _worker.Send(new SetupProtocolAction(4));
        StartCoroutine(CheckPendingChunks());

        if(Reconnected != null) {
            Reconnected();
        }
    }

    /// <summary>
    /// Sends the guest or the other credential type together with the stored auth id, auth key and
    /// device identifier.
    /// </summary>
    public void Login(bool isGuest) {
        var loginAction = new LoginAction(isGuest ? pCredentialsType.GUEST : pCredentialsType.FACEBOOK, OptionsStorage.AkkaServerAuthId, OptionsStorage.AkkaServerAuthKey, SystemInfo.deviceUniqueIdentifier);
        Send(loginAction);
    }

    /// <summary>
    /// For BAD_CREDENTIALS the stored id and key are wiped and SetupProtocolOk is raised again;
    /// with no credentials stored, OnSetupProtocolOk then registers a new guest. Other errors are
    /// left to other LoginFailed listeners.
    /// </summary>
    private void OnLoginFailed(ActionError actionError, string message) {
        if (actionError == ActionError.BAD_CREDENTIALS) {
            Logger.Log(Logger.LogComponents.ClientServer, "Login Failed - BAD_CREDENTIALS");
            OptionsStorage.AkkaServerAuthId = -1;
            OptionsStorage.AkkaServerAuthKey = string.Empty;
            Instance.DoSetupProtocolOk();
        }
    }

    /// <summary>
    /// IsLoggedIn is cleared before sending, without waiting for a server reply.
    /// </summary>
    public void Logout() {
        IsLoggedIn = false;
        var logoutAction = new LogoutAction();
        Send(logoutAction);
    }

    public void LeaveMap() {
         var leaveMapAction = new LeaveMapAction();
         Send(leaveMapAction);
    }

    public void Teleport(Vector2i chunkPos) {
        var teleportAction = new TeleportAction(chunkPos);
        Send(teleportAction);
    }

    /// <summary>
    /// Only the build version is placed in the request.
    /// </summary>
    public void SetupProtocol(string marketName, int clientBuildVersion) {
        var setupProtocolAction = new SetupProtocolAction(clientBuildVersion);
        Send(setupProtocolAction);
    }

    /// <summary>
    /// The room name is set before the join is sent, whatever the server answers.
    /// </summary>
    public void JoinRoom(bool spawInSpawnZone = false) {
        JoinedRoomName = "Infinite World";
        var joinMapAction = new JoinMapAction(spawInSpawnZone);
        Send(joinMapAction);
    }

    /// <summary>
    /// Only marks graphics as ready; nothing is sent to the server.
    /// </summary>
    public void GraphicsInitialized(Vector3 at, Vector3 eye, Vector3 up) {
        IsGraphicsInitialized = true;
    }
    
    /// <summary>
    /// Splits the world position into a chunk coordinate and a position inside that chunk; yaw and
    /// pitch are scaled by the same factor, rounded and narrowed to one byte each, and the
    /// timestamp sent is the TimeController tick count times 50.
    /// </summary>
    public void MyLocationChanged(Vector3 at, float yaw, float pitch) {
        var chunkPos = Chunk.ToChunkPosition(Vector3i.Unity2MapPosition(at));
        var position = Chunk.ToLocalPosition(at, chunkPos);
        yaw *= 40.76433f;
        pitch *= 40.76433f;

        var playerMoveAction = new PlayerMoveAction(chunkPos, position, (byte)(Vector3i.RoundToInt(yaw)), (byte)(Vector3i.RoundToInt(pitch)), TimeController.Instance.Ticks * 50L);
        Send(playerMoveAction);
    }

    /// <summary>
    /// Null, empty or whitespace-only messages are dropped without sending.
    /// </summary>
    public void SendChatMessage(string message) {
        if (message == null || message.Trim() == string.Empty)
            return;
        var chatAction = new ProtoChatAction(message);
        Send(chatAction);
    }

    /// <summary>
    /// Nickname waiting to be sent; kept after a successful change, so RegisterWithNewNickname
    /// reuses it.
    /// </summary>
    private string _newNickname = string.Empty;
    /// <summary>
    /// When offline, the change waits for the next LoginOk after ConnectAndLogin; when online it is
    /// sent at once, and -1 is only a placeholder id the handler ignores.
    /// </summary>
    public void ChangeNickname(string nickname) {
        Logger.Log(Logger.LogComponents.ClientServer, "Multiplayer - ChangeNickname");
        _newNickname = nickname;
        if(IsConnected == false) {
            LoginOk += OnLoginForNickChangeOk;
            ConnectAndLogin();
            return;
        }
        OnLoginForNickChangeOk(-1);
    }
    
    /// <summary>
    /// Detaches itself so each login triggers at most one change; an empty nickname sends nothing,
    /// and only a non-empty one attaches the one-shot result handlers.
    /// </summary>
    private void OnLoginForNickChangeOk(int playerId) {
        Logger.Log(Logger.LogComponents.ClientServer, "Multiplayer - OnLoginForNickChangeOk. nickname: " + _newNickname);
        LoginOk -= OnLoginForNickChangeOk;
        if (string.IsNullOrEmpty(_newNickname)) {
            return;
        }
        ChangeNicknameOk += OnChangeNicknameOk;
        ChangeNicknameFailed += OnChangeNicknameFailed;

        var setNickAction = new ChangeNicknameAction(_newNickname);
        Send(setNickAction);
    }

    /// <summary>
    /// Both result handlers detach themselves and each other, so exactly one reply closes the
    /// exchange; with the options window open the session is ended.
    /// </summary>
    private void OnChangeNicknameOk() {
        Logger.Log(Logger.LogComponents.ClientServer, "Multiplayer - ChangeNickname Ok");
        ChangeNicknameOk -= OnChangeNicknameOk;
        ChangeNicknameFailed -= OnChangeNicknameFailed;
        if(OptionsWnd.IsShowing) {
            Logout();
            HardDisconnect();
        }
    }

    private void OnChangeNicknameFailed(ActionError actionError) {
        Logger.Log(Logger.LogComponents.ClientServer, "Multiplayer - ChangeNickname Failed");
        ChangeNicknameOk -= OnChangeNicknameOk;
        ChangeNicknameFailed -= OnChangeNicknameFailed;
        if(OptionsWnd.IsShowing) {
            Logout();
            HardDisconnect();
        }
    }

    /// <summary>
    /// Compares the server's skin with the stored one; on a mismatch the server's value is
    /// remembered and the stored skin is sent as the new one.
    /// </summary>
    public void CheckPlayerSkin(int skin) {
        if(skin == OptionsStorage.Skin) {
            return;
        }
        _oldSkinId = skin;
        ChangeSkinAction setPlayerSkinAction = new ChangeSkinAction(OptionsStorage.Skin);
        Send(setPlayerSkinAction);
    }

    /// <summary>
    /// Holds the server's skin from the last mismatch, or -1 if none happened yet.
    /// </summary>
    private int _oldSkinId = -1;
    /// <summary>
    /// Rolls the stored skin back to the value the server reported before the change request.
    /// </summary>
    public void OnPlayerSkinChangeFailed() {
        Logger.Log(Logger.LogComponents.ClientServer, "!!! Player Skin Change Failed. old: " + _oldSkinId + " new: " + OptionsStorage.Skin);
        OptionsStorage.Skin = (short)_oldSkinId;
    }

    /// <summary>
    /// Position inside the chunklet horizontally, but y is replaced by the absolute height; the
    /// chunklet coordinate is narrowed to two axes. Only the new block id and data go into the
    /// action.
    /// </summary>
    public void SetBlock(Vector3i cursorPosition, byte blockId, byte prevBlockId, byte blockData, byte prevBlockData) {
        Vector3i localPosition = Chunklet.ToLocalPosition(cursorPosition);
        localPosition.y = cursorPosition.y;

        Vector3i chunkletCoords = Chunklet.ToChunkletPosition(cursorPosition);

        var putBlockAction = new PutBlockAction(localPosition, (Vector2i)chunkletCoords, blockId, blockData);
        Send(putBlockAction);
    }
    /// <summary>
    /// Uses the same position split as SetBlock.
    /// </summary>
    public void UseBlock(Vector3i cursorPosition) {
        Vector3i localPosition = Chunklet.ToLocalPosition(cursorPosition);
        localPosition.y = cursorPosition.y;

        Vector3i chunkletCoords = Chunklet.ToChunkletPosition(cursorPosition);

        var useBlockAction = new UseBlockAction(localPosition, (Vector2i)chunkletCoords);
        Send(useBlockAction);
    }

    /// <summary>
    /// Each requested chunk gets the current tick, refreshed if it is already pending or appears
    /// twice in the list, so CheckPendingChunks measures age from the latest request.
    /// </summary>
    public void SubscribeChunks(List<Vector2i> chunksCoords) {
        foreach(var chunkCoords in chunksCoords) {
	        lock (_pendingChunksTimeout) {
	            if (_pendingChunksTimeout.ContainsKey(chunkCoords) == false) {
	                _pendingChunksTimeout.Add(chunkCoords, TimeController.Instance.Ticks);
	            } else {
	                _pendingChunksTimeout[chunkCoords] = TimeController.Instance.Ticks;
	            }
	        }
        }
        
        var subscribeChunksAction = new SubscribeChunksAction(chunksCoords);
        Send(subscribeChunksAction);
    }

    /// <summary>
    /// Dropping the pending entry first keeps an unsubscribed chunk from being reported as timed
    /// out.
    /// </summary>
    public void UnsubscribeChunk(Vector2i chunksPosition) {
		lock (_pendingChunksTimeout) {
			_pendingChunksTimeout.Remove(chunksPosition);
		}
		var unsubscribeChunksAction = new UnSubscribeChunksAction(chunksPosition);
		Send(unsubscribeChunksAction);
	}

    public void UnsubscribeChunks(List<Vector2i> chunksCoords) {
        foreach (var chunksPosition in chunksCoords) {
            lock (_pendingChunksTimeout) {
                _pendingChunksTimeout.Remove(chunksPosition);
            }
        }

        var unsubscribeChunksAction = new UnSubscribeChunksAction(chunksCoords);
        Send(unsubscribeChunksAction);
    }

    /// <summary>
    /// Always registers as a guest with this device's own identifier and the nickname stored by
    /// ChangeNickname.
    /// </summary>
    public void RegisterWithNewNickname(bool isGuest, string deviceUniqueIdentifier) {
        Instance.Register(true, SystemInfo.deviceUniqueIdentifier, _newNickname);
    }

    public void Register(bool isGuest, string deviceUniqueIdentifier, string playerName) {
		var registerUserAction = new RegisterAction(isGuest ? pCredentialsType.GUEST : pCredentialsType.FACEBOOK, deviceUniqueIdentifier, playerName);
		Send(registerUserAction);
    }


    /// <summary>
    /// Starts with the ping counted as answered, so the first ping goes out once the idle time
    /// passes Globals.PingTimeoutInTicks.
    /// </summary>
    public void StartPing() {
        _lastSendTime = DateTime.Now.Ticks;
        PingResponseReceived = true;
        StartCoroutine(PingCoroutineName);
    }

    public void StopPing() {
        StopCoroutine(PingCoroutineName);
    }

    /// <summary>
    /// Checked once per second while connected. When the last ping was answered and the link has
    /// been idle too long, a new ping is sent and marked as waiting; while it waits, 40 seconds
    /// after the last send the worker is told the connection is lost. Any Send moves _lastSendTime
    /// forward and delays both checks.
    /// </summary>
    private IEnumerator PingCoroutine() {
        while (IsConnected) {
            if (PingResponseReceived) {
                if (DateTime.Now.Ticks - _lastSendTime > Globals.PingTimeoutInTicks) {
                    PingResponseReceived = false;
                    Ping();
                }
            } else {
                if (DateTime.Now.Ticks - _lastSendTime > ConnectTimeout) {
                    _worker.OnConnectionLost(true);
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    protected void Ping() {
        var pingAction = new PingAction();
        Send(pingAction);
    }

    public void ActionPerform(ActionType actionType, int weaponId = 0) {
        var handAction = new HandAction(actionType, weaponId);
        Send(handAction);
    }

    /// <summary>
    /// Empty here; virtual so a subclass can send something.
    /// </summary>
    public virtual void ReportAbuse(int enemyId, string abuseText) {
    }

    /// <summary>
    /// Accepts only protocol actions: any other Message type throws IllegalActionException before
    /// reaching the worker.
    /// </summary>
    public void Send(Message action) {
        if (action as ProtoAction == null) {
            throw new IllegalActionException(String.Format("Action {0} is not ProtoAction", action));
        }

        var protoAction = (ProtoAction)action;
        _worker.Send(protoAction);
        _lastSendTime = DateTime.Now.Ticks;
    }

    /// <summary>
    /// Drains the queue until empty; each dequeue runs under the worker's Incoming lock, and null
    /// entries are skipped.
    /// </summary>
    public void Receive(Queue<ProtoEvent> multiplayerGameEvents) {
        while (multiplayerGameEvents.Count > 0) {
            ProtoEvent gameEvent;
            lock (_worker.Incoming) {
                gameEvent = multiplayerGameEvents.Dequeue();
            }
            if (gameEvent == null)
                continue;
            ProcessReceivedEvent(gameEvent);
        }
    }

    /// <summary>
    /// The flag is passed to the worker too; turning it back on drains everything that piled up in
    /// the worker's incoming queue at once.
    /// </summary>
    public bool ProcessEvents {
	    get { return _processEvents; }
		set {
			_processEvents = value;
			_worker.ProcessEvents = value;

			if (_processEvents) {
				Receive(_worker.Incoming);
			}
		}
    }
    private bool _processEvents = true;
    
    /// <summary>
    /// Without a ThreadProcessor the event runs inline; otherwise it is queued with its own
    /// priority. A chunk data event also ends that chunk's pending request, whenever the event
    /// itself runs.
    /// </summary>
    public void ProcessReceivedEvent(ProtoEvent gameEvent) {
        if (ThreadProcessor.Instance == null) {
            gameEvent.ProcessEvent();
        } else {
            ThreadProcessor.AddTask(gameEvent.ProcessEvent, gameEvent.EventPriority);
        }

        var chunkEvent = gameEvent as ChunkDataEvent;
        if (chunkEvent == null)
            return;
        lock (_pendingChunksTimeout) {
            _pendingChunksTimeout.Remove(chunkEvent.ChunkPosition);
        }
    }

    /// <summary>
    /// Registered means a stored id other than -1 and a non-empty stored key.
    /// </summary>
    public bool CheckWhetherPlayerAlreadyRegistered() {
        return OptionsStorage.AkkaServerAuthId != -1 && string.IsNullOrEmpty(OptionsStorage.AkkaServerAuthKey) == false;
    }

    public void DoRemovePendingChunk(Vector2i coords) {
        if(RemovePendingChunk != null) {
            RemovePendingChunk(coords);
        }
    }

    /// <summary>
    /// Each Do/On raiser below checks for null first, so raising an event nobody listens to does
    /// nothing.
    /// </summary>
    public void DoRegisterOk(long authId = -1, string authKey = "") {
        if(RegisterOk != null) {
            RegisterOk(authId, authKey);
        }
    }
    public void DoRegisterFailed(ActionError actionError) {
        if(RegisterFailed != null) {
            RegisterFailed(actionError);
        }
    }
    public void DoChangeNicknameFailed(ActionError actionError) {
        if(ChangeNicknameFailed != null) {
            ChangeNicknameFailed(actionError);
        }
    }
    public void DoChangeNicknameOk() {
        if(ChangeNicknameOk != null) {
            ChangeNicknameOk();
        }
    }
    public void DoSetupProtocolOk() {
        if(SetupProtocolOk != null) {
            SetupProtocolOk();
        }
    }
    public void DoSetupProtocolFail(Constants.ClientUpdateUrgency errorId) {
        if(SetupProtocolFail != null) {
            SetupProtocolFail(errorId);
        }
    }

    /// <summary>
    /// Login state changes before listeners run, so handlers see the new IsLoggedIn.
    /// </summary>
    public void DoLoginFailed(ActionError error, string message = "") {
        IsLoggedIn = false;
        if(LoginFailed != null) {
            LoginFailed(error, message);
        }
    }
    public void DoLoginOk(int playerId) {
        Logger.Log(Logger.LogComponents.ClientServer, "LoginSucceededEvent - DoLoginOk");
        IsLoggedIn = true;
        if(LoginOk != null) {
            LoginOk(playerId);
        }
    }
    /// <summary>
    /// Starts a fresh pending-chunk check (it clears the table) before listeners are told the room
    /// was joined.
    /// </summary>
    public void DoRoomJoined() {
        StartCoroutine(CheckPendingChunks());
        if(RoomJoined != null) {
            RoomJoined();
        }
    }
    public void DoRoomJoinFailed() {
        if(RoomJoinFailed != null) {
            RoomJoinFailed();
        }
    }
    public void DoEnemyJoinedRoom(PlayerInfo enemyInfo) {
        if(EnemyJoinedRoom != null) {
            EnemyJoinedRoom(enemyInfo);
        }
    }
    public void OnConnectionLost() {
        UnsubscribeMultiplayer();
        if(ConnectionLost != null) {
            ConnectionLost();
        }
    }
    /// <summary>
    /// Tears the connection down and loads the menu scene before RemoteLogout listeners run.
    /// </summary>
    public void DoRemoteLogout() {               
        HardDisconnect();        
        Application.LoadLevel("Menu");
        if(RemoteLogout != null) {
            RemoteLogout();
        }
    }
    protected void OnGraphicsInitializedResponse() {
        if(GraphicsInitializedResponse != null) {
            GraphicsInitializedResponse();
        }
    }
    protected void DoPlayersListReceived(IEnumerable<PlayerInfo> players) {
        if(PlayersListReceived != null) {
            PlayersListReceived(players);
        }
    }
    public void DoNetworkErrorHappened() {
        if(NetworkErrorHappened != null) {
            NetworkErrorHappened();
        }
    }
    public void DoTeleportStarted() {
        if(TeleportStarted != null) {
            TeleportStarted();
        }
    }
    public void DoTeleportFinished() {
        if(TeleportFinished != null) {
            TeleportFinished();
        }
    }
    public void DoPlayerLeftRoom(int playerId) {
        if(PlayerLeftRoom != null) {
            PlayerLeftRoom(playerId);
        }
    }
    public void DoEnemyMoved(int id, pPlayerPosition playerPosition) {
        if(EnemyMoved != null) {
            EnemyMoved(id, playerPosition);
        }
    }
    public void  OnEnemyActioned(int enemyId, ActionType enemyActionId) {
        if(EnemyActioned != null) {
            EnemyActioned(enemyId, enemyActionId);
        }
    }
    public void OnPlayerMovedResponse() {
        if(PlayerMovedResponse != null) {
            PlayerMovedResponse();
        }
    }
    public void OnChatMsgReceived(int playerId, string msg) {
        if(ChatMsgReceived != null) {
            ChatMsgReceived(playerId, msg);
        }
    }
    public void OnChatFailed(ActionError actionError) {
        if(ChatFailed != null) {
            ChatFailed(actionError);
        }
    }
    public void OnPopupMessage(string message) {
        if(PopupMessage != null) {
            PopupMessage(message);
        }
    }
    protected void DoModifiedBlocks(IEnumerable<BlockInfo> blocks) {
        if(ModifiedBlocks != null) {
            ModifiedBlocks(blocks);
        }
    }
    public void DoModifiedBlock(BlockInfo block) {
        if(ModifiedBlock != null) {
            ModifiedBlock(block);
        }
    }
    public void DoSetDownloadedChunk(Vector2i position, Assets.Scripts.Map.Map.ChunkContent chunkContent, bool isSpawn) {
        if(SetDownloadedChunk != null) {
            SetDownloadedChunk(position, chunkContent, isSpawn);
        }
    }
    public void DoSetChunkProperty(Vector2i position, bool isSpawn) {
        if(SetChunkProperty != null) {
            SetChunkProperty(position, isSpawn);
        }
    }
    public void DoSubscribeChunksFailed(ActionError actionError) {
        if(SubscribeChunksFailed != null) {
            SubscribeChunksFailed(actionError);
        }
    }

    /// <summary>
    /// INVALID_NICKNAME returns the Errors value directly and BANNED_USER reuses the remote-logout
    /// ban text; codes not listed throw ArgumentException.
    /// </summary>
    public string GetErrorLoginMessage(ActionError errorCode) {
        switch (errorCode) {
            case ActionError.INVALID_NICKNAME:
                string langKey = Errors.ErrorLoginNameForbidden;
                return langKey;
            case ActionError.BAD_CREDENTIALS:
                return Language.Get("ActionError.BAD_CREDENTIALS");
            case ActionError.DOUBLE_LOGIN:
                return Language.Get("ActionError.DOUBLE_LOGIN");
            case ActionError.BANNED_USER:
                return Language.Get("pRemoteLogoutReason.USER_BANNED");
            case ActionError.INVALID_DEVICE_ID:
                return Language.Get("ActionError.INVALID_DEVICE_ID");
            case ActionError.CONNECTION_ERROR:
                return Errors.ErrorConnection;
            case ActionError.INTERNAL_SERVER:
                return Language.Get("ActionError.INTERNAL_SERVER");
            case ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED:
                return Language.Get("ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED");
            default:
                throw new ArgumentException("Invalid Login Error: " + errorCode);
        }
    }

    /// <summary>
    /// Applies the stored rotation, forces creative mode and starts the inventory with no data.
    /// </summary>
    public void InitGameParams(Player player) {
        player.Rotation = PlayerRotation;
        Globals.GameType = GameType.Creative;
        player.InitInventory(null, null, null);
    }

   
    /// <summary>
    /// The multiplayer world has no map bounds, seed 0 and start tick 0.
    /// </summary>
    public Bounds2i GetMapLimits() {
        return Bounds2i.Infinite;
    }

    public int GetSeed() {
        return 0;
    }

    public long GetStartTick() {
        return 0;
    }

    /// <summary>
    /// Returns a new provider on every call.
    /// </summary>
    public MultiplayerChunkProvider GetChunkProvider() {
        return new MultiplayerChunkProvider();
    }

    /// <summary>
    /// Never null here, since the stored position is always wrapped.
    /// </summary>
    public Vector3? GetPlayerPos() {
        return PlayerPosition;
    }

    /// <summary>
    /// Chunk coordinate mapped to the TimeController tick of its latest subscription; guarded by
    /// its own lock because events may clear entries from another thread.
    /// </summary>
    private readonly Dictionary<Vector2i, long> _pendingChunksTimeout = new Dictionary<Vector2i, long>();

    /// <summary>
    /// Clears all pending entries and then runs while connected, once every ten seconds; it skips a
    /// pass when no TimeController exists. Example: a chunk subscribed at tick 1000 survives a
    /// check at tick 1400 (age 400) and is dropped at 1401 (age 401).
    /// </summary>
    private IEnumerator CheckPendingChunks() {
        lock (_pendingChunksTimeout) {
            _pendingChunksTimeout.Clear();
        }
        while (IsConnected) {

            yield return new WaitForSeconds(CheckTimeoutDelay);

			if(TimeController.Instance == null) {
				continue;
			}

            lock (_pendingChunksTimeout) {
                if(_pendingChunksTimeout.Count > 0) {
                    List<Vector2i> timeoutChunks = new List<Vector2i>(_pendingChunksTimeout.Count);
                    // Timed-out keys are only collected during the loop and removed afterwards,
                    // because changing a Dictionary while enumerating it throws;
                    // RemovePendingChunk listeners run while the lock is held.
                    foreach (var coords in _pendingChunksTimeout) {
                        if (TimeController.Instance.Ticks - coords.Value <= PendingTimeout) continue;
                        timeoutChunks.Add(coords.Key);
                        DoRemovePendingChunk(coords.Key);
                    }

                    for (int i = 0; i < timeoutChunks.Count; i++) {
                        _pendingChunksTimeout.Remove(timeoutChunks[i]);
                    }
                }
            }
        }
    }
}

public class ClientVersionUtil {
    public const string CLIENT_VERSION_2_0 = "2.0";
    public const string CLIENT_VERSION_2_1 = "2.1";
    public const string CLIENT_VERSION_2_2 = "2.2";
    public const string CLIENT_VERSION_2_3 = "2.3";
    public const string CLIENT_VERSION_2_4 = "2.4";

    /// <summary>
    /// Compares number by number, treating missing parts as 0: "2.10" against "2.9" is true because
    /// 10 &gt; 9, and "2.0" against "2" is false because they are equal. Non-numeric parts or null
    /// input log the exception and give false.
    /// </summary>
    public static bool isVersionGreaterThan(string clientVersion, string compareVersion) {
        try {
            string[] current = clientVersion.Split('.');
            string[] compare = compareVersion.Split('.');
            for (int i = 0; i < Math.Max(current.Length, compare.Length); i++) {
                int c = i < current.Length ? Int32.Parse(current[i], CultureInfo.InvariantCulture) : 0;
                int p = i < compare.Length ? Int32.Parse(compare[i], CultureInfo.InvariantCulture) : 0;
                if (c != p) {
                    return c > p;
                }
            }
            return false;

        } catch (System.Exception e) {
            Debug.LogError(e);
        }

        return false;
    }
}
