/*
 * A reusable on-screen chat line: Init rewrites its text, GameObject name, label width, line
 * limit, color and pivot, resets the background position and sets visibility, so one instance can
 * carry any message.
 */
using UnityEngine;

public class ChatMessage : MonoBehaviour
{
    [SerializeField]
    private UISprite _background;

    [SerializeField]
    private UILabel _label;

    public string Text
    {
        get
        {
            return _label.text;
        }
        set
        {
            _label.text = value;
        }
    }

    public Transform Transform { get; private set; }

    private void Awake()
    {
        Transform = transform;
    }

    public void Init(string text, string goName, bool isEnabled, Color color, UIWidget.Pivot pivot, int messageWith, int maxLines)
    {
        Text = text;
        name = goName;
        _label.maxLineCount = maxLines;
        _label.width = messageWith;
        _label.color = color;
        _label.pivot = pivot;
        _background.pivot = pivot;
        // Puts the background back at the parent's origin after its pivot has changed.
        _background.cachedTransform.localPosition = Vector3.zero;
        gameObject.SetActive(isEnabled);
    }
}
