/*
 * Keeps, per sender name, the last ten chat messages from other players, parsed from lines of the
 * form name then "> " then text. Get, Remove and Clear give callers read and reset access to this
 * shared static store.
 */
using System;
using System.Collections.Generic;

public static class ChatHistory
{
    private static readonly Dictionary<string, Queue<string>> History = new Dictionary<string, Queue<string>>();

    public static void Add(int playerId, string text)
    {
        // Посчитало, что это наше собственное сообщение. Ничего не делаем
        if (playerId == MultiplayerClient.Instance.PlayerId)
        {
            return;
        }
        // Lines without the "> " separator are dropped; for "Bob> hi" the name is "Bob" and the
        // message "hi".
        int index = text.IndexOf("> ", StringComparison.Ordinal);
        if (index < 0)
        {
            return;
        }
        string playerName = text.Substring(0, index);
        string message = text.Substring(index + 2);
        if (History.ContainsKey(playerName) == false)
        {
            History.Add(playerName, new Queue<string>());
        }
        else if (History[playerName].Count > 9)
        {
            // A queue already holding ten entries loses its oldest before the new one is added, so
            // each queue stays at ten or fewer.
            History[playerName].Dequeue();
        }
        History[playerName].Enqueue(message);
    }

    public static Queue<string> Get(string playerName)
    {
        if (playerName != null && History.ContainsKey(playerName))
        {
            // Returns the stored queue itself, so callers see later additions; unknown or null
            // names give null.
            return History[playerName];
        }
        return null;
    }

    public static void Remove(string playerName)
    {
        if (playerName != null && History.ContainsKey(playerName))
        {
            History.Remove(playerName);
        }
    }

    public static void Clear()
    {
        History.Clear();
    }
}
