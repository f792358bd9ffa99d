/*
 * Owns one TCP connection to the multiplayer server and moves ProtoEvents and Messages across it
 * on two background threads. Connect opens the socket and prepares the queues. Read and Write then
 * start the listener and writer threads, and ProcessReadEvents, run as a coroutine, hands the
 * incoming queue to EventsReceived each frame it is non-empty. Send only enqueues. Failures on
 * either thread are posted to the main thread as OnConnectionLost, which disconnects and then
 * either asks MultiplayerClient to reconnect or raises ConnectionLost.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using static Assets.Scripts.Enums.LangResources;
using UnityEngine;

public class NetworkWorker
{
    /// <summary>
    /// In seconds: 2*60 = 120.
    /// </summary>
    private const int MaxIdleTime = 2*60;

    public event Action<Queue<ProtoEvent>> EventsReceived;
    public event Action ConnectionLost;
    public event Action Reconnected;
    public bool IsConnected { get; protected set; }

    /// <summary>
    /// Filled by the listener thread and read by main-thread code; access is guarded by locking the
    /// queue itself.
    /// </summary>
    private volatile Queue<ProtoEvent> _incoming;
    private TcpClient _tcpClient;
    private NetworkStream _readWriteStream;
    private MemoryStream _ms;
    private bool _sending;
    private string _host;
    private int _port;
    private int _reconnectsCount;
    private bool _canReconnect = true;
    private float _lastUsefullEvSendTime;
    private bool _processEvents = true;
    public bool Reconnecting = false;
    private bool _waitForDisconnect = false; // if we are doing SoftDisconnect - do not process disconnect error 
    private bool _isSocketListenerTerminated;
    private bool _isSocketWriterTerminated;
    private Queue<Message> _outgoing;
    private Thread _socketListener;
    private Thread _socketWriter;

    // is responsible for events processing
    public bool ProcessEvents
    {
        get { return _processEvents; }
        set { _processEvents = value; }
    }

    private bool CanReconnect
    {
        get
        {
            // Reconnecting is allowed only while a room is joined, in game mode, and not turned
            // off by HardDisconnect(false). ReconnectCoroutine raises the count, so once it
            // reaches 4 no further reconnect is requested.
            return _canReconnect 
                && !string.IsNullOrEmpty(MultiplayerClient.Instance.JoinedRoomName)
                && _reconnectsCount <= 3
                && Globals.IsGameMode; 
        }
    }

    private bool HasUsefullGameEventsDueIdleTime
    {
        get
        {
            // True if less than MaxIdleTime (120 s) has passed since the last Send stamp, so a
            // client that sent nothing recently is not reconnected.
            return Time.time - _lastUsefullEvSendTime < MaxIdleTime; 
        }
    }

    public Queue<ProtoEvent> Incoming
    {
        get { return _incoming; }
    }

    private void DoEventReceived()
    {
        if (EventsReceived != null)
        {
            EventsReceived(_incoming);
        }
    }

    /// <summary>
    /// Runs on the main thread; worker threads post it through ThreadProcessor. It reports the
    /// error and drops the socket if it is still marked connected. It then either requests a
    /// reconnect (unless one is already running) or resets the attempt count and raises
    /// ConnectionLost.
    /// </summary>
    public void OnConnectionLost(bool withReconnect = false)
    {
		MultiplayerClient.Instance.DoNetworkErrorHappened();

        Logger.Log(Logger.LogComponents.ProtoClient, "OnConnectionLost " + withReconnect);

        if (Debug.isDebugBuild)
            ThreadProcessor.AddTask(() => HUD.Instance.SystemMessagesWnd.Add(string.Format("Connection Lost at: {0} s", Time.time), Color.yellow, UIWidget.Pivot.Right),
                ThreadProcessor.Priority.MainThread, null, ThreadProcessor.TaskType.Default);

        if (IsConnected)
        {
            HardDisconnect(withReconnect);
        }

        if (CanReconnect && HasUsefullGameEventsDueIdleTime)
        {
            if (!Reconnecting)
                MultiplayerClient.Instance.Reconnect();
        }
        else if (ConnectionLost != null)
        {
            _reconnectsCount = 0;
            ConnectionLost();
        }
    }

    public void Send(Message action)
    {
        if (action == null)
            throw new ArgumentNullException("action");
        // Messages sent while disconnected are dropped without error; accepted ones stamp the
        // activity time used by HasUsefullGameEventsDueIdleTime.
        if (!IsConnected)
            return;

        _lastUsefullEvSendTime = MultiplayerClient.Instance.Time;

        lock (_outgoing)
            _outgoing.Enqueue(action);

        // Marks pending output, so DisconnectCoroutine waits for the writer to drain it.
        _sending = true;
    }

    public void Connect(string host, int port = 12530, int recvTimeout = 2000, int timeout = 2000)
    {
        if (string.IsNullOrEmpty(host))
            throw new ArgumentNullException("host");

        _host = host;
        _port = port;

        var tcpClient = new TcpClient
        {
            ReceiveTimeout = recvTimeout,
            SendTimeout = timeout,
            NoDelay = true
        };

        try
        {
            // Uses the first resolved address. Any resolve or connect failure closes the client
            // and is rethrown as TcpSocketException.
            var server = Dns.GetHostAddresses(_host)[0].ToString(); 
            tcpClient.Connect(server, _port);
        }
        catch (Exception e)
        {
            Logger.LogForcibly("connect failed: " + e.Message);
            tcpClient.Close();
            throw new TcpSocketException(Errors.ErrorConnection, e);
        }

        tcpClient.Client.Blocking = false;

        IsConnected = true;

        _tcpClient = tcpClient;

        // The queues are created once and kept across reconnects, while the serialization buffer
        // is replaced on each connect.
        if (_outgoing == null)
            _outgoing = new Queue<Message>();

        _ms = new MemoryStream();

        // receive storage
        if (_incoming == null)
            _incoming = new Queue<ProtoEvent>();

        MultiplayerClient.Instance.PingResponseReceived = true;

        _tcpClient.Client.Blocking = true;
        _readWriteStream = _tcpClient.GetStream();

        // A successful connection resets the retry count and ends any soft-disconnect state.
        _reconnectsCount = 0;

        _waitForDisconnect = false;
    }

    /// <summary>
    /// Clears both queues, closes the buffer and the socket, and flags both threads to stop.
    /// canReconnect decides whether a later OnConnectionLost may reconnect.
    /// </summary>
    public void HardDisconnect(bool canReconnect = false)
    {
        if (_outgoing != null)
            lock (_outgoing)
                _outgoing.Clear();
        if (_incoming != null)
            lock (_incoming)
                _incoming.Clear();

        if (_ms != null) _ms.Close();

        GC.Collect();

        _canReconnect = canReconnect;
        _waitForDisconnect = false;

        // Clearing IsConnected also ends the loops of both worker threads and of
        // ProcessReadEvents.
        IsConnected = false;

        if (_tcpClient != null)
            _tcpClient.Close();

        StopWorker();
    }

    /// <summary>
    /// Soft disconnect: sets _waitForDisconnect so the reader stops taking data and ignores errors.
    /// It then waits in 50 ms steps, for up to 3 s, while the writer still has queued output, and
    /// finally hard-disconnects through MultiplayerClient.
    /// </summary>
    public IEnumerator DisconnectCoroutine()
    {
        var beginTime = Time.time;
        _waitForDisconnect = true;
        while (_sending && Time.time - beginTime < 3) 
        {
            yield return new WaitForSeconds(0.05f);
        }
        MultiplayerClient.Instance.HardDisconnect();
    }

    public IEnumerator ProcessReadEvents()
    {
        while (IsConnected)
        {
            if (_incoming.Count > 0)
                DoEventReceived();
            yield return null;
        }
    }

    public void Read()
    {
        _isSocketListenerTerminated = false;
        _socketListener = new Thread(InternalRead);
        _socketListener.Start();
    }

    /// <summary>
    /// Listener thread body: polls the socket and parses one event at a time while connected and
    /// not terminated.
    /// </summary>
    void InternalRead()
    {
        while (IsConnected)
	    {
            if (_isSocketListenerTerminated)
                return;

            try
            {
                if (_tcpClient.Available > 0 && !_waitForDisconnect)
                {
                    ProtoEvent evt;
                    // Locking the socket keeps a parse from interleaving with the writer's Write
                    // on the same stream.
                    lock(_tcpClient.Client)
                        evt = ProtoEventParser.Instance.Parse(_readWriteStream);
                    if (evt != null)
                        lock (Incoming)
                            Incoming.Enqueue(evt);
                }

            }
            catch (Exception)
            {
                // An error during a soft disconnect is expected and ends the thread quietly;
                // otherwise reconnect handling is posted to the main thread.
                if (!_waitForDisconnect)
                    ThreadProcessor.AddTask(() => OnConnectionLost(true), ThreadProcessor.Priority.MainThread, null,
                        ThreadProcessor.TaskType.Default);
                return;
            }
	    }
    }

    public void Write()
    {
        _isSocketWriterTerminated = false;
        _socketWriter = new Thread(InternalWrite);
        _socketWriter.Start();
    }

    /// <summary>
    /// Writer thread body: every 50 ms it drains the outgoing queue, unless a reconnect is under
    /// way.
    /// </summary>
    void InternalWrite()
    {
        while (IsConnected)
        {
            if (_isSocketWriterTerminated)
                return;

            while (_outgoing.Count > 0 && !Reconnecting)
            {
                if (_isSocketWriterTerminated)
                    return;

                Message outEvent;
                lock (_outgoing)
                {
                    // Rechecks under the lock, because the count test in the loop condition ran
                    // without it.
                    if (_outgoing.Count == 0)
                        break;
                    outEvent = _outgoing.Dequeue();
                }

                var protoAction = (ProtoAction)outEvent;
                if (protoAction == null)
                {
                    Debug.LogError("outEvent == null");
                    break;
                }
                // Each message is serialized into the shared buffer and written as one block, then
                // the buffer is emptied for the next message.
                protoAction.Serialize(_ms);

                try
                {
                    _ms.Position = 0;
                    lock(_tcpClient.Client)
                        _readWriteStream.Write(_ms.GetBuffer(), 0, (int)_ms.Length);
                }
                catch (Exception e)
                {
                    Debug.LogWarning(e.ToString());
                    ThreadProcessor.AddTask(() => OnConnectionLost(true), ThreadProcessor.Priority.MainThread, null,
                        ThreadProcessor.TaskType.Default);
                    return;
                }

                _ms.Position = 0;
                _ms.SetLength(0);
            }

            // Clears _sending only when nothing is queued, which lets DisconnectCoroutine finish
            // early.
            if (_outgoing.Count == 0)
            {
                _sending = false;
            }
            Thread.Sleep(50);
        }
    }

    /// <summary>
    /// Waits 3 s and skips the attempt if the client is already connected again; otherwise it
    /// connects with a 2000 ms timeout. A failure goes back through OnConnectionLost, which may
    /// start another attempt while CanReconnect holds.
    /// </summary>
    public IEnumerator ReconnectCoroutine()
    {
        // While set, this pauses the writer and stops OnConnectionLost from requesting a second
        // reconnect.
        Reconnecting = true;
        _reconnectsCount++;

        Logger.Log(Logger.LogComponents.ProtoClient, "Reconnect attempt: " + _reconnectsCount);

        yield return new WaitForSeconds(3);

        if (IsConnected)
        {
            Reconnecting = false;
            yield break;
        }

        var result = MultiplayerClient.Instance.Connect(2 * 1000); // 2 sec

        Reconnecting = false;

        if (result)
        {
            OnReconnected();

            ThreadProcessor.AddTask(() => HUD.Instance.SystemMessagesWnd.Add(Debug.isDebugBuild
                ? string.Format("Reconnected at: {0} s", Time.time)
                : "Reconnected", Color.yellow, UIWidget.Pivot.Right),
                    ThreadProcessor.Priority.MainThread, null, ThreadProcessor.TaskType.Default);
        }
        else
            OnConnectionLost(true);
    }

    private void OnReconnected()
    {
        if (Reconnected != null)
            Reconnected();
    }

    /// <summary>
    /// Only sets flags: each thread exits at its next loop check, so this call does not wait for
    /// them.
    /// </summary>
    public void StopWorker()
    {
        _isSocketListenerTerminated = true;
        _isSocketWriterTerminated = true;
    }
}
