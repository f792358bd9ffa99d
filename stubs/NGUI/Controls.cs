// Stand-in for NGUI's controls: UIButton, UIButtonScale, UIToggle, UIInput, UIPopupList,
// UIProgressBar, UISlider and UIScrollBar (global namespace); not NGUI. They hold their values;
// a click (EngineHost.Click) sends OnClick, which runs a button's onClick list and flips a
// toggle; EngineHost.Type sets an input's value and submits it, or sets a popup list's or a
// progress bar's value, which runs its onChange list.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    protected virtual void OnClick()
    {
        if (!enabled) return;
        EventDelegate.Execute(onClick);
    }
}

public class UIButtonScale : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
}

public class UIToggle : MonoBehaviour
{
    [SerializeField] private bool m_value;

    public bool value { get { return m_value; } set { m_value = value; } }

    private void OnClick()
    {
        if (enabled) m_value = !m_value;
    }
}

public class UIInput : MonoBehaviour
{
    public enum InputType
    {
        Standard,
        Password = 2,
    }

    public enum KeyboardType
    {
        Default = 0,
        NumbersAndPunctuation = 2,
    }

    public static UIInput current;

    public UILabel label;
    public InputType inputType = InputType.Standard;
    public KeyboardType keyboardType = KeyboardType.Default;
    public int characterLimit;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    [SerializeField] private string m_value = "";
    private bool m_selected;

    // The text; the label shows it (as asterisks for a password).
    public string value
    {
        get { return m_value; }
        set
        {
            var v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            m_value = v;
            if (label != null) label.text = inputType == InputType.Password ? new string('*', v.Length) : v;
        }
    }

    public string text { get { return value; } set { this.value = value; } }

    public bool isSelected
    {
        get { return m_selected; }
        set { m_selected = value; }
    }

    internal void Submit()
    {
        var previous = current;
        current = this;
        try
        {
            EventDelegate.Execute(onSubmit);
        }
        finally
        {
            current = previous;
        }
    }
}

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] private string m_value;

    // Setting a new value runs onChange with current set to this list.
    public string value
    {
        get { return m_value; }
        set
        {
            if (m_value == value) return;
            m_value = value;
            var previous = current;
            current = this;
            try
            {
                EventDelegate.Execute(onChange);
            }
            finally
            {
                current = previous;
            }
        }
    }
}

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public UIWidget foregroundWidget;
    public UIWidget backgroundWidget;
    public int numberOfSteps;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] private float m_value = 1f;

    public Transform cachedTransform { get { return transform; } }

    // 0 to 1, snapped to numberOfSteps when set; a change runs onChange with current set.
    public float value
    {
        get { return m_value; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (numberOfSteps > 1) v = Mathf.Floor(v * (numberOfSteps - 1) + 0.5f) / (numberOfSteps - 1);
            if (Mathf.Approximately(v, m_value)) return;
            m_value = v;
            ForceUpdate();
            var previous = current;
            current = this;
            try
            {
                EventDelegate.Execute(onChange);
            }
            finally
            {
                current = previous;
            }
        }
    }

    public void ForceUpdate() { }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UIProgressBar
{
}
