/*
 * Forwards memory warnings to subscribers, detects an unclean previous exit through a persisted
 * started flag, and lazily builds a message window. Gaining focus checks the flag, reports a crash
 * if it is still set, then sets it; losing focus clears it, and both save PlayerPrefs at once so
 * the flag survives the process ending.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class MemoryController : MonoBehaviour
{
    public event Action MemoryWarning;
    protected virtual void OnMemoryWarning()
    {
        if (MemoryWarning != null)
            MemoryWarning();
    }

    /// <summary>
    /// The string argument is ignored; the call only raises MemoryWarning.
    /// </summary>
    public void ReceivedMemoryWarning(string param)
    {
        OnMemoryWarning();
    }

    private void OnApplicationFocus(bool focus)
    {
        if(focus)
            ApplicationStarted();
        else
            ApplicationEnterBackground();
    }

    private void ApplicationEnterBackground()
    {
        OptionsStorage.ApplicationIsApplicationIsStarted = false;
        PlayerPrefs.Save();
        Logger.Log("ApplicationEnterBackground!!! " + OptionsStorage.ApplicationIsApplicationIsStarted);
    }

    public void ApplicationCrashedLastTime(string param)
    {
        string s = "ApplicationCrashedLastTime";
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceModel", SystemInfo.deviceModel);
        dic.Add("OSversion", SystemInfo.operatingSystem);
        dic.Add("SystemMemory", SystemInfo.systemMemorySize.ToString());
        Flurry.LogEventWithParameters(s, dic);

        // Each reported crash lowers the view radius by one but never below 1, so 4 becomes 3.
        DecrementChunkletLookRadius();
    }

    private void DecrementChunkletLookRadius()
    {
        if(OptionsStorage.ChunkletLookRadius > 1)
            OptionsStorage.ChunkletLookRadius--;
    }

    private void ApplicationStarted()
    {
        Logger.Log("ApplicationStarted!!! " + OptionsStorage.ApplicationIsApplicationIsStarted);
        // Still true here means the last session ended without losing focus, which is treated as a
        // crash.
        if(OptionsStorage.ApplicationIsApplicationIsStarted)
            ApplicationCrashedLastTime(null);
        
        OptionsStorage.ApplicationIsApplicationIsStarted = true;
        PlayerPrefs.Save();
    }

    private MessageWnd _messageWnd;
    public MessageWnd MessageWnd
    {
        get
        {
            if (_messageWnd == null)
            {
                // Created on first access under UiCameraPanel, so both inspector fields must be
                // set before then.
                GameObject wnd = NGUITools.AddChild(UiCameraPanel.gameObject, MessageWndPrefab.gameObject);
                _messageWnd = wnd.GetComponent<MessageWnd>();
                _messageWnd.transform.localPosition = new Vector3(0, 0, -320);
            }

            return _messageWnd;
        }
    }

    public UIPanel UiCameraPanel;
    public MessageWnd MessageWndPrefab;
}
