/*
 * Gives the scene one host that passes Unity's frame update and its destruction on to subscribers.
 * In each frame that has OnUpdate subscribers, it queues one task that locks the host and raises
 * OnUpdate.
 */
using System;
using UnityEngine;

public class ScriptHost: MonoBehaviour
{
    public static ScriptHost Instance
    {
        get; 
        private set;
    }


    public event Action OnUpdate;

    public event Action OnDestroying;

    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
            return;
        }

        throw new InvalidOperationException("ScriptHost must be singletone");
    }

    void OnDestroy()
    {
        if(OnDestroying != null)
        {
            OnDestroying();
        }

        if (Instance == this)
            Instance = null;
    }

    void Update()
    {
        if(OnUpdate != null)
        {
            ThreadProcessor.AddTask(() => {
                lock(this)
                {
                    // This is checked again because the task runs later, when every subscriber may
                    // have left.
                    Action handler = OnUpdate;
                    if(handler != null)
                    {
                        handler();
                    }
                }
            });
        }
    }
}
