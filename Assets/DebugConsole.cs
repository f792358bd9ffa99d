/*
 * Shows an in-game debug window that collects Unity log output and prints it with a colour for
 * each message type. Messages come from the static Log helpers or from the Application log
 * callback registered in Awake. Each goes through LogMessage into a list that keeps only the
 * newest MaxLinesForDisplay entries. OnGUI draws that list in a draggable window while the console
 * is open, with a row of buttons for the registered commands. Instance finds or creates the single
 * console on demand.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class DebugConsole : MonoBehaviour
{
    private static DebugConsole _instance = null;

    public enum Mode
    {
        Log,
        WatchVars
    }

    public Font ConsoleFont;

    public bool PopupOnException;

    private Mode _mode;

    /// <summary>
    /// Signature for console commands. The buttons call them with no arguments.
    /// </summary>
    public delegate void DebugCommand(params string[] args);

    //displayed log entries
    public int MaxLinesForDisplay = 50;
    public Color DefaultTextColor = Color.white;
    public enum MessageTypes
    {
        Normal, Error, Warning, Command, System
    }
    /// <summary>
    /// Keys are lower-cased on register and unregister, so command names are case-insensitive.
    /// </summary>
    private Dictionary<string, DebugCommand> _cmdTable;

    private StringBuilder _displayString;

    private Rect _windowRect;

    private bool _isOpen = false;

    private Vector2 _logScrollPos = Vector2.zero;

    private List<Message> _messages;

    private bool _scaling;

    /// <summary>
    /// The setter only has an effect in debug builds, so the console cannot be opened in release
    /// builds.
    /// </summary>
    public static bool IsOpen
    {
        get
        {
            return Instance._isOpen;
        }
        set
        {
            if (Debug.isDebugBuild)
                Instance._isOpen = value;
        }
    }

    /// <summary>
    /// Returns the existing console if there is one. Otherwise it creates a "Debug Console" object
    /// with the component, so static Log calls work even when none is placed in the scene.
    /// </summary>
    public static DebugConsole Instance
    {
        get
        {
            //if this is the first instance being created and nothing has created this singleton yet
            //try to find the weakly tied instance in the scene first
            if (_instance == null)
            {
                _instance = (DebugConsole)FindObjectOfType(typeof(DebugConsole));

                //if we can not find the weakly linked instance
                //create it and add the needed components to it
                if (_instance == null)
                {
                    GameObject obj = new GameObject();

                    obj.AddComponent("DebugConsole");
                    obj.name = "Debug Console";

                    _instance = (DebugConsole)FindObjectOfType(typeof(DebugConsole));
                }
            }

            //return the singleton
            return _instance;
        }
    }

    /// <summary>
    /// A second console destroys itself and leaves the first console's messages, commands and log
    /// hook in place.
    /// </summary>
    void Awake()
    {
        //if we already encountered this object or someone has put this in the scene more then once
        //destroy the new instance and leave the original intact
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }

        _instance = this;

        //init messages list
        _messages = new List<Message>();

        //initialize the window position
        _windowRect = new Rect(10, 10, Screen.width - 20, Screen.height - 20);
        _cmdTable = new Dictionary<string, DebugCommand>();
        _displayString = new StringBuilder();

        //register our inbuilt console commands
        RegisterCommandCallback("close", CMDClose);
        RegisterCommandCallback("clear", CMDClear);
        RegisterCommandCallback("sysinfo", CMDSysInfo);

        //hook into the debug log
        AttachToDebugLog();
    }

    /// <summary>
    /// Draws only while open. The same window id is passed to BringWindowToFront, so the console
    /// stays above other GUI windows.
    /// </summary>
    void OnGUI()
    {
        if (_isOpen)
        {
            GUI.skin.font = ConsoleFont;
            _windowRect = GUI.Window(-1111, _windowRect, MainWindow, "Debug Console");
            GUI.BringWindowToFront(-1111);
        }
    }

    #region External Log handling

    public static void Log(string text)
    {
        Instance.LogMessage(text);
    }

    public static void Log(string text, MessageTypes messageType)
    {
        Instance.LogMessage(text, messageType);
    }

    public static void Log(string text, Color displayColor)
    {
        Instance.LogMessage(text, displayColor);
    }

    public static void Log(string text, MessageTypes messageType, Color displayColor, bool useCustomColor)
    {
        Instance.LogMessage(text, messageType, displayColor, useCustomColor);
    }

    public static void LogWarning(string text)
    {
        Instance.LogMessage(text, MessageTypes.Warning);
    }

    public static void LogError(string text)
    {
        Instance.LogMessage(text, MessageTypes.Error);
    }

    public static void Clear()
    {
        Instance.ClearLog();
    }
    #endregion

    #region commands

    public static void RegisterCommand(string commandString, DebugCommand commandCallback)
    {
        Instance.RegisterCommandCallback(commandString, commandCallback);
    }

    public static void UnRegisterCommand(string commandString)
    {
        Instance.UnRegisterCommandCallback(commandString);
    }

    public void CMDClose(params string[] args)
    {
        _isOpen = false;
    }

    public void CMDClear(params string[] args)
    {
        ClearLog();
    }
    #endregion

    #region system comands

    /// <summary>
    /// Writes three System-type lines with processor, device and graphics details from SystemInfo.
    /// </summary>
    private static void CMDSysInfo(string[] args)
    {
        Log(string.Format("CPU: {0}, cores: {1}, sysMemory: {2}, OS: {3}", 
            SystemInfo.processorType, 
            SystemInfo.processorCount, 
            SystemInfo.systemMemorySize,
            SystemInfo.operatingSystem), MessageTypes.System);
        Log(string.Format("DeviceId: {0}, deviceName: {1}, deviceModel: {2}",
            SystemInfo.deviceUniqueIdentifier,
            SystemInfo.deviceName,
            SystemInfo.deviceModel), MessageTypes.System);
        Log(string.Format("GraphicsID: {0}, graphicsName: {1}, graphicsMemory: {2}, shadersLevel: {3}",
            SystemInfo.graphicsDeviceID,
            SystemInfo.graphicsDeviceName,
            SystemInfo.graphicsMemorySize,
            SystemInfo.graphicsShaderLevel), MessageTypes.System);
    }
    #endregion

    private Vector2 _toolBoxScrollPos;

    /// <summary>
    /// Only Mode.Log is drawn. _mode is never assigned, so it keeps its default value Log.
    /// </summary>
    void MainWindow(int windowID)
    {
        switch (_mode)
        {
            case Mode.Log:
                GUILayout.BeginVertical();

                    GUILayout.Label("Normal Log:");

                    _logScrollPos = GUILayout.BeginScrollView(_logScrollPos);
                        DisplayNormalLog();
                    GUILayout.EndScrollView();

                    GUILayout.FlexibleSpace();

                    _toolBoxScrollPos = GUILayout.BeginScrollView(_toolBoxScrollPos, GUILayout.Height(50));
                    GUILayout.BeginHorizontal();
                        // One button for each registered command. A click invokes it with an empty
                        // argument list.
                        foreach(KeyValuePair<string, DebugCommand> cmd in _cmdTable)
                        {
                            if(GUILayout.Button(cmd.Key))
                                cmd.Value();
                        }
                    GUILayout.EndHorizontal();
                    GUILayout.EndScrollView();

                GUILayout.EndVertical();
                break;
        }
        // Lets the whole window area be dragged, which updates _windowRect through GUI.Window.
        GUI.DragWindow();
    }

    public void LogMessage(string text)
    {
        LogMessage(text, MessageTypes.Normal, Color.white, false);
    }

    public void LogMessage(string text, MessageTypes messageType)
    {
        LogMessage(text, messageType, Color.white, false);
    }

    public void LogMessage(string text, Color displayColor)
    {
        LogMessage(text, MessageTypes.Normal, displayColor, true);
    }

    /// <summary>
    /// The display colour is stored only when useCustomColor is true; otherwise it is ignored and
    /// the colour comes from the message type. Before Awake, _messages is null and the message is
    /// dropped.
    /// </summary>
    public void LogMessage(string text, MessageTypes messageType, Color displayColor, bool useCustomColor)
    {
        if(_messages != null)
        {
            if (useCustomColor)
                _messages.Add(new Message(text, messageType, displayColor));
            else
                _messages.Add(new Message(text, messageType));
            
            // With the default of 50, adding the 51st message removes the oldest, so the count
            // never goes above 50.
            if (_messages.Count > MaxLinesForDisplay)
                _messages.RemoveAt(0);
            
                _logScrollPos = new Vector2(_logScrollPos.x, 50000);//means the scrollregion will always be at the bottom when something gets added
        }
    }

    public void ClearLog()
    {
        _messages.Clear();
    }

    public void RegisterCommandCallback(string commandString, DebugCommand commandCallback)
    {
        // Dictionary.Add throws if the lower-cased name is already registered.
        _cmdTable.Add(commandString.ToLower(), commandCallback);
    }

    public void UnRegisterCommandCallback(string commandString)
    {
        if (_cmdTable.ContainsKey(commandString.ToLower()))
        {
            _cmdTable.Remove(commandString.ToLower());
        }
    }

    /// <summary>
    /// Colour priority is the custom colour first, then by type: red for Error, yellow for Warning,
    /// green for System, magenta for Command. Normal messages use DefaultTextColor.
    /// </summary>
    private void DisplayNormalLog()
    {
        if(_messages != null && _messages.Count > 0)
        {
            foreach (Message msg in _messages)
            {
                Color color = DefaultTextColor;
                if (msg.UseCustomColor)
                    color = msg.DisplayColor;
                else if (msg.MessageType == MessageTypes.Error)
                    color = Color.red;
                else if (msg.MessageType == MessageTypes.Warning)
                        color = Color.yellow;
                else if (msg.MessageType == MessageTypes.System)
                            color = Color.green;
                else if (msg.MessageType == MessageTypes.Command)
                                color = Color.magenta;

                Color oldGUIColor = GUI.color;
                GUI.color = color;
                GUILayout.Label(">> " + msg.MessageText);
                // Restores the previous GUI colour so the next controls are not tinted.
                GUI.color = oldGUIColor;
            }
        }
    }

    /// <summary>
    /// Builds a new text block with one line per message, wrapping the text in [tag]...[/tag]
    /// markers named after the type, or customColor(...) for a custom colour. Normal messages get
    /// no tag. Nothing changes when there are no messages.
    /// </summary>
    private void BuildDisplayString()
    {
        if (_messages != null && _messages.Count > 0)
        {
            _displayString = new StringBuilder();

            foreach (Message msg in _messages)
            {
                string colorString = string.Empty;

                if (!msg.UseCustomColor)
                {
                    if (msg.MessageType == MessageTypes.Error)
                        colorString = "error";
                    else if (msg.MessageType == MessageTypes.Warning)
                        colorString = "warning";
                    else if (msg.MessageType == MessageTypes.System)
                        colorString = "system";
                    else if (msg.MessageType == MessageTypes.Command)
                        colorString = "command";
                }
                else
                    colorString = "customColor(" + msg.DisplayColor.ToString() + ")";

                if (!string.IsNullOrEmpty(colorString))
                    _displayString.AppendLine(">> " + "[" + colorString + "]" + msg.MessageText + "[/" + colorString + "]");
                else
                    _displayString.AppendLine(">> " + msg.MessageText);
            }
        }
    }

    private void AttachToDebugLog()
    {
        // Routes all Unity log output into DebugLogHandler.
        Application.RegisterLogCallback(DebugLogHandler);
        Logger.Log("Debug console attached to game");
    }

    private void DetachFromDebugLog()
    {
        Application.RegisterLogCallback(null);
    }

    /// <summary>
    /// Maps Unity log types to console message types. Exceptions also get their stack trace, and
    /// any other type is logged as Normal.
    /// </summary>
    private void DebugLogHandler(string condition, string stackTrace, LogType type)
    {
        switch (type)
        {
            case LogType.Log:
                Log(condition);
                break;
            case LogType.Warning:
                LogWarning(condition);
                break;
            case LogType.Error:
                LogError(condition);
                break;
            case LogType.Exception:
                LogError(string.Format("{0}\nStacktrace:\n{1}", condition, stackTrace));
                break;
            default:
                Log(condition);
                break;
        }
    }

    /// <summary>
    /// One log entry. UseCustomColor is true only when it is built with a colour.
    /// </summary>
    private struct Message
    {
        private string _messageText;

        private MessageTypes _messageType;

        private Color _displayColor;

        private bool _useCustomColor;

        public Message(string messageText)
        {
            _messageText = messageText;
            _messageType = MessageTypes.Normal;
            _displayColor = new Color();
            _useCustomColor = false;
        }

        public Message(string messageText, MessageTypes messageType)
        {

            _messageText = messageText;
            _messageType = messageType;
            _displayColor = new Color();
            _useCustomColor = false;
        }

        public Message(string messageText, MessageTypes messageType, Color displayColor)
        {

            _messageText = messageText;
            _messageType = messageType;
            _displayColor = displayColor;
            _useCustomColor = true;
        }

        public Message(string messageText, Color displayColor)
        {
            _messageText = messageText;
            _messageType = MessageTypes.Normal;
            _displayColor = displayColor;
            _useCustomColor = true;
        }

        public string MessageText
        {
            get { return _messageText; }
            set { _messageText = value; }
        }

        public MessageTypes MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }

        public Color DisplayColor
        {
            get { return _displayColor; }
            set { _displayColor = value; }
        }

        public bool UseCustomColor
        {
            get { return _useCustomColor; }
            set { _useCustomColor = value; }
        }
    }
}
