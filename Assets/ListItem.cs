/*
 * Poolable list row holding a label, a value of any type and a click event raised when its
 * GameObject is clicked. Pooling toggles the object's active state.
 */
using System;
using Assets.Scripts.Tools;
using UnityEngine;

public class ListItem :MonoBehaviour, IPoolable
{
    public event Action<ListItem> OnClick;

    public UILabel Label;
    private object _value;

    private UIDragScrollView _dragScrollView;
    public UIDragScrollView DragScrollView { get { return _dragScrollView ?? (_dragScrollView = GetComponent<UIDragScrollView>()); } }

    public string Text { get { return Label.text; }
    set { Label.text = value; } }

    void ButtonOnClick()
    {
        if (OnClick != null)
            OnClick(this);
    }

    protected virtual void Awake()
    {
        UIEventListener.Get(gameObject).onClick += go => ButtonOnClick();
    }

    public void SetValue(object value)
    {
        _value = value;
    }

    public string GetValue()
    {
        return GetValue<string>();
    }

    public T GetValue<T>()
    {
        // Returns default when the stored value is null or of another type, e.g. GetValue() on a
        // row holding a Recipe yields null.
        return _value is T ? (T)_value : default(T);
    }

    public void OnGetFromPool()
    {
        Enabled = true;
    }

    public void OnPutToPool()
    {
        Enabled = false;
        // Drops every handler so a reused row doesn't notify its former owner.
        OnClick = null;
    }

    public bool Enabled
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }
}
