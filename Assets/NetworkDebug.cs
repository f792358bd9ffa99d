/*
 * Shows a text value on an NGUI label in debug builds. A coroutine copies the Text property to the
 * label every second. Other code reaches the single instance through the static Instance.
 */
using System;
using System.Collections;
using Debug = UnityEngine.Debug;
using UnityEngine;
using Object = System.Object;

[RequireComponent(typeof(UILabel))]
public class NetworkDebug : MonoBehaviour
{
    private NetworkWorker _network;

    public static NetworkDebug Instance
    {
        get;
        private set;
    }

    public UILabel Label
    {
        get;
        private set;
    }

    public string Text
    {
        get;
        set;
    }

    /// <summary>
    /// In release builds nothing is set up, so Label and Instance stay null.
    /// </summary>
    private void Awake()
    {
        if (!Debug.isDebugBuild)
        {
            return;
        }

        Label = GetComponent<UILabel>();

        if (_network != null && _network.IsConnected)
        {
            StartCoroutine(UpdateNetworkLabel());
        }
        else
        {
            StartCoroutine(UpdateLabel());
        }

        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // A second instance throws instead of replacing the first.
            throw new InvalidOperationException();
        }
    }

    private IEnumerator UpdateNetworkLabel()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Setting Text shows on screen within about a second, at the next pass.
    /// </summary>
    private IEnumerator UpdateLabel()
    {
        while (true)
        {
            Label.text = Text;
            yield return new WaitForSeconds(1f);
        }
    }
}
