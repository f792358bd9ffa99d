/*
 * Shows or hides this object together with the first Loader found among its children in Awake, and
 * turns that loader on in Start.
 */
using UnityEngine;

public class BottomItemLoader : MonoBehaviour
{
    private Loader _loader;

    public bool Enabled
    {
        get
        {
            return gameObject.activeSelf;
        }
        set
        {   
            gameObject.SetActive(value);

            // With no Loader child, only the object is toggled; otherwise showing leaves a running
            // loader as it is, and hiding always turns it off.
            if (_loader == null)
                return;

            if (_loader.Enabled && value)
                return;
            
            _loader.Enabled = value;
        }
    }

    private void Awake()
    {
        _loader = transform.GetComponentInChildren<Loader>();
    }

    // Use this for initialization
    private void Start()
    {
        _loader.Enabled = true;
    }
}
