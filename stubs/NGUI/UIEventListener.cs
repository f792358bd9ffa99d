// Stand-in for NGUI's UIEventListener (global namespace); not NGUI. Receives the object's
// OnClick, OnPress, OnSelect and OnDrag messages (sent by EngineHost's click, press and type
// commands) and passes them to its delegates.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public BoolDelegate onSelect;
    public VectorDelegate onDrag;

    private void OnClick() { if (onClick != null) onClick(gameObject); }
    private void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    private void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
    private void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    // The object's listener, added when it has none.
    public static UIEventListener Get(GameObject go)
    {
        var listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
