/*
 * Keeps one loader object that, on Start, streams the Game scene in additively alongside the
 * current scene; the static Destroy later removes that object, logging an exception if none was
 * registered.
 */
using System;
using UnityEngine;

public class GameSceneLoader : MonoBehaviour
{
    private static GameSceneLoader _instance;

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            throw new InvalidOperationException("GameSceneLoader");
        }
    }

    private void Start()
    {
        Application.LoadLevelAdditiveAsync("Game");
    }

    public static void Destroy()
    {
        if (_instance != null)
        {
            Destroy(_instance.gameObject);
        }
        else
        {
            Logger.LogException(new MissingComponentException("Missing GameSceneLoader object"));
        }
    }
}
