// Stand-in for NGUI's UITweener and TweenColor (global namespace); not NGUI.
// Play runs the tween on the frame loop (real time, ignoring the time scale) for its duration;
// at the end the tweener disables itself and runs its onFinished list.
using System.Collections.Generic;
using UnityEngine;

public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float m_factor;
    private int m_direction = 1;
    private bool m_playing;

    public void Play(bool forward)
    {
        m_direction = forward ? 1 : -1;
        m_playing = true;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        m_factor = m_direction > 0 ? 0f : 1f;
        Sample(m_factor);
    }

    private void Update()
    {
        if (!m_playing) return;
        float step = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
        m_factor = Mathf.Clamp01(m_factor + m_direction * step);
        Sample(m_factor);
        bool finished = m_direction > 0 ? m_factor >= 1f : m_factor <= 0f;
        if (!finished) return;
        m_playing = false;
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    internal virtual void Sample(float factor) { }
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;
    [SerializeField] private Color m_value = Color.white;

    // The colour of the widget on the same object, or the tween's own when it has none.
    public Color value
    {
        get
        {
            var w = GetComponent<UIWidget>();
            return w != null ? w.color : m_value;
        }
        set
        {
            m_value = value;
            var w = GetComponent<UIWidget>();
            if (w != null) w.color = value;
        }
    }

    internal override void Sample(float factor) { value = Color.Lerp(from, to, factor); }
}

