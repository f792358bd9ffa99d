/*
 * Instance holds the first awakened LoadingSPLabel; later ones don't replace it, and only its own
 * destruction clears it.
 */
using UnityEngine;

public class LoadingSPLabel : MonoBehaviour
{
    public static LoadingSPLabel Instance;

    private void Awake()
    {
        if (Instance == null)
        { 
            Instance = this;
        }
    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }
}
