/*
 * Extends the NGUI button with Clicked and Pressed events, a lazily found background, label,
 * anchor and collider, and a Scale setter that resizes the background and collider together. Scale
 * keeps the collider aligned with Pivot, scales the Content widgets by the same ratio, and
 * recreates any UIButtonScale with its hover, pressed and tween target values. Selectable buttons
 * swap the background color between SelectedColor and the color captured in AwakeInternal.
 * Subclasses hook into setup through AwakeInternal and StartInternal.
 */
using System;
using Assets.Scripts.Multiplayer;
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/ButtonAdv")]
public class UIButtonAdv : UIButton
{
    public event Action Clicked;
    public event Action<bool> Pressed; 
    
    public UISprite BackgroundSprite;  // cant because of existing field in the base class
    public UIWidget.Pivot Pivot;
    public UIWidget[] Content; // this content scaled with button, may need to scale its containing ?
    public bool Selectable; 

    public Color SelectedColor = Color.gray;
    private Color _unselectedColor;


    private UILabel _label;
    private Vector3 _initialColliderPos;
    private BoxCollider _collider;
    private UIAnchor _anchor;

    public UISprite Background
    {
        // Falls back to the first UISprite in the children and caches it in the serialized field.
        get { return BackgroundSprite ?? (BackgroundSprite = GetComponentInChildren<UISprite>()); }
        set { BackgroundSprite = value; }
    }

    public UIAnchor Anchor
    {
        get { return _anchor ?? (_anchor = GetComponent<UIAnchor>()); }
        set { _anchor = value; }
    }

    public bool Enabled
    {
        get
        {
            return gameObject.activeSelf;
        }
        set
        {
            gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Treats the transform as the button's center and subtracts half of Scale on both axes.
    /// </summary>
    public Vector2 BottomLeftPos
    {
        get { return new Vector2(transform.localPosition.x - Scale.x*0.5f, transform.localPosition.y - Scale.y*0.5f); }
    }

    public UILabel Label
    {
        // Includes inactive children; the button needs at least one UILabel, or the [0] index
        // throws.
        get { return _label ?? (_label = GetComponentsInChildren<UILabel>(true)[0]); }
        set { _label = value; }
    }

    public Vector2 Position
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    public Vector2 Scale
    {
        get { return Background.GetVector2Scale(); }
        set
        {
            // The ratio is taken before the background is resized: going from 100 to 150 wide
            // gives 1.5, which is later applied to the Content widgets.
            var newScale = new Vector2(value.x/Background.width, value.y/Background.height);

            Background.SetVector2Scale(value);
            Collider.size = value;

            Vector2 koef;
            // Shifts the collider center toward the pivot side: TopLeft with size 100×40 gives a
            // center of (50, -20).
            switch (Pivot)
            {
                case UIWidget.Pivot.TopLeft:
                    koef = new Vector2(0.5f, -0.5f);
                    break;
                case UIWidget.Pivot.Top:
                    koef = new Vector2(0, -0.5f);
                    break;
                case UIWidget.Pivot.TopRight:
                    koef = new Vector2(-0.5f, -0.5f);
                    break;
                case UIWidget.Pivot.BottomRight:
                    koef = new Vector2(-0.5f, 0.5f);
                    break;
                case UIWidget.Pivot.BottomLeft:
                    koef = new Vector2(0.5f, 0.5f);
                    break;
                case UIWidget.Pivot.Bottom:
                    koef = new Vector2(0, 0.5f);
                    break;
                case UIWidget.Pivot.Left:
                    koef = new Vector2(0.5f, 0);
                    break;
                case UIWidget.Pivot.Right:
                    koef = new Vector2(-0.5f, 0);
                    break;
                case UIWidget.Pivot.Center:
                    koef = Vector2.zero;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            Collider.center = new Vector3(Collider.size.x*koef.x, Collider.size.y*koef.y, Collider.center.z);
            // Stored as the base position for InvertCollidersCenter.
            _initialColliderPos = _collider.center;

            foreach (var widget in Content)
            {
                if(widget == null)
                    continue;
                widget.cachedTransform.localScale = new Vector2(widget.cachedTransform.localScale.x * newScale.x, widget.cachedTransform.localScale.y * newScale.y);
            }

            // update button scaler
            var scaler = gameObject.GetComponent<UIButtonScale>();

            var target = scaler ? scaler.tweenTarget : null;
            // The scaler is destroyed and added again, carrying over its hover, pressed and tween
            // target values.
            if (scaler)
            {
                var hvr = scaler.hover;
                var pressed = scaler.pressed;
                Destroy(scaler);
                var scaler2 = gameObject.AddComponent<UIButtonScale>();
                scaler2.tweenTarget = transform;
                scaler2.hover = hvr;
                scaler2.pressed = pressed;
                scaler2.tweenTarget = target;
            }
        }
    }

    public BoxCollider Collider
    {
        get
        {
            if (_collider != null)
                return _collider;

            // Requires a BoxCollider on this object; the first access records its center as the
            // reference point.
            _collider = (BoxCollider) collider;
            _initialColliderPos = _collider.center;
            return _collider;
        }
    }

    public string Text
    {
        get
        {
            return Label.text;
        }
        set
        {
            Label.text = value;
        }
    }

    public Vector2 TopLeftPos
    {
        get { return new Vector2(transform.localPosition.x - Scale.x*0.5f, transform.localPosition.y + Scale.y*0.5f); }
    }

    private void OnClicked()
    {
        if (Clicked != null) 
            Clicked();
    }

    protected virtual void OnPressed(bool state)
    {
        if(Pressed != null)
            Pressed(state);
    }

    protected override void OnClick()
    {
        // Base click handling runs first, then the Clicked subscribers.
        base.OnClick();
        OnClicked();
    }

    public void InvertCollidersCenter(bool invert)
    {
        // Mirrors the remembered center horizontally (x 50 becomes -50) and leaves y and z
        // unchanged.
        Collider.center = new Vector3((invert ? -1 : 1) * _initialColliderPos.x, _initialColliderPos.y, _initialColliderPos.z);
    }

    private void Awake()
    {
        AwakeInternal();
    }

    private void Start()
    {
        StartInternal();
    }

    public void SetSelectedState(bool state)
    {
        // Buttons that are not Selectable ignore the call.
        if (Selectable)
        {
            Background.color = state ? SelectedColor : _unselectedColor;
        }
    }

    protected virtual void StartInternal(){}

    protected virtual void AwakeInternal()
    {
        // Pressed receives NGUI's press state, true on press and false on release.
        // _unselectedColor must be captured here, because SetSelectedState restores it.
        UIEventListener.Get(gameObject).onPress += (o, b) => OnPressed(b);
        _unselectedColor = Background.color;
    }
}
