/*
 * Shows a short stack of on-screen messages. Add queues main-thread work that reuses a hidden line
 * or creates one, gives it a descending id as its name, shows it and schedules its return to the
 * cache after ShowTimeInSecs. Lines beyond MaxVisibleMessagesCount are cached oldest first, then
 * the table is repositioned. Enabled hides or shows the lines in use only while the toggle state
 * is on, and Init must set width and line limit before messages arrive.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnScreenMessagesWnd : MonoBehaviour
{
    public int MaxVisibleMessagesCount = 5;

    public float ShowTimeInSecs = 5;

    public ChatMessage ChatMessage;

    /// <summary>
    /// Hidden lines waiting for reuse; one is popped before any new line is instantiated.
    /// </summary>
    private readonly Stack<ChatMessage> _chatMessageInCache = new Stack<ChatMessage>(5);

    /// <summary>
    /// Lines currently shown, oldest first, so index 0 is the first to go when over the limit.
    /// </summary>
    private readonly List<ChatMessage> _chatMessageInUse = new List<ChatMessage>(5);

    private readonly Object _lockObject = new Object();

    private bool _enabled;

    private int _id;

    private int _messageWith;

    private int _maxLinesCount;

    private UITablePositioned _uiTable;

    private bool _toggleState = true;

    public void Init(int messageWith, int maxLinesCount)
    {
        _messageWith = messageWith;
        _maxLinesCount = maxLinesCount;
    }

    public bool Enabled
    {
        get
        {
            return _enabled;
        }
        set
        {
            // With the toggle off, Enabled setters are ignored and the lines stay as they are.
            if (_toggleState == false)
            {
                return;
            }
            SetEnabled(value);
        }
    }

    private void Awake()
    {
        // Ids count down from int.MaxValue, giving each message a distinct name, e.g. 2147483647
        // then 2147483646.
        _id = int.MaxValue;
        _uiTable = GetComponent<UITablePositioned>();
    }

    private void OnDestroy()
    {
        _chatMessageInCache.Clear();
        _chatMessageInUse.Clear();
    }

    private void Start()
    {
        if (MaxVisibleMessagesCount < 1)
        {
            Logger.LogError("OnScreenMessagesWnd: MaxVisibleMessagesCount < 1");
        }
    }

    public void Add(string message)
    {
        Add(message, Color.white, UIWidget.Pivot.Left);
    }

    public void Add(string message, Color color, UIWidget.Pivot pivot = UIWidget.Pivot.Left)
    {
        lock (_lockObject)
        {
            ThreadProcessor.AddTask(() =>
            {
                ChatMessage lastChatMessage = _chatMessageInCache.Count > 0 ? _chatMessageInCache.Pop() : NGUITools.AddChild(gameObject, ChatMessage.gameObject).GetComponent<ChatMessage>();
                ChatMessage newChatMessage = lastChatMessage;
                string text = message;
                // Post-decrement: this message takes the current id and the next one gets one
                // less.
                int id = _id--;
                newChatMessage.Init(text, id.ToString("0000000"), Enabled, color, pivot, _messageWith, _maxLinesCount);

                _chatMessageInUse.Add(lastChatMessage);
                string messageName = lastChatMessage.name;
                this.DelayedStart(() =>
                {
                    CacheChatMessage(lastChatMessage, messageName);
                }, ShowTimeInSecs);

                if (_chatMessageInUse.Count > MaxVisibleMessagesCount)
                {
                    // Example: with limit 5 and 7 in use, two lines are cached; each call removes
                    // index 0, so the loop always takes the next oldest.
                    int excessCount = _chatMessageInUse.Count - MaxVisibleMessagesCount;
                    for (int i = 0; i < excessCount; i++)
                    {
                        CacheChatMessage(_chatMessageInUse[0]);
                    }
                }
                _uiTable.Reposition();
            }, ThreadProcessor.Priority.MainThread);
        }
    }

    private void CacheChatMessage(ChatMessage chatMessage)
    {
        lock (_lockObject)
        {
            if (chatMessage != null)
            {
                // A line already in the cache is not pushed twice, but it is still removed from
                // the in-use list.
                if (_chatMessageInCache.Contains(chatMessage) == false)
                {
                    _chatMessageInCache.Push(chatMessage);
                    chatMessage.gameObject.SetActive(false);
                }
                _chatMessageInUse.Remove(chatMessage);
            }
        }
    }

    // A message's timer hides its line only while the line still shows that message: a line
    // taken back from the cache is renamed after its new message's id.
    private void CacheChatMessage(ChatMessage chatMessage, string messageName)
    {
        if (chatMessage.name == messageName)
        {
            CacheChatMessage(chatMessage);
        }
    }

    private void SetEnabled(bool value)
    {
        _enabled = value;
        foreach (ChatMessage message in _chatMessageInUse)
        {
            // ReSharper disable AccessToModifiedClosure
            // ReSharper disable once AccessToForEachVariableInClosure
            ChatMessage tMessage = message;
            string tName = tMessage.name;
            tMessage.gameObject.SetActive(value);
            if (value)
            {
                // Showing again schedules another timer for each line still in use; whichever of
                // its timers fires first returns it to the cache.
                this.DelayedStart(() =>
                {
                    CacheChatMessage(tMessage, tName);
                }, ShowTimeInSecs);
            }
            // ReSharper restore AccessToModifiedClosure
        }
        if (value)
        {
            _uiTable.Reposition();
        }
    }

    public void Toggle()
    {
        // Flips the stored state and applies it directly, bypassing the Enabled guard, so toggling
        // off hides the lines and toggling on shows them.
        Toggle(!_toggleState);
        SetEnabled(_toggleState);
    }

    public void Toggle(bool state)
    {
        _toggleState = state;
    }
}
