/*
 * Keeps the first instance's game object alive across scene loads and destroys the whole game
 * object of any later copy, so only one survives.
 */
using UnityEngine;

public class Undestroyable : MonoBehaviour
{
    private static Undestroyable _instance;

    private void Awake()
    {
        if (_instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
 	        _instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
}
