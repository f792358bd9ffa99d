/// <summary>
/// An icon button that records the icon's four anchors and sprite name in AwakeInternal, after the
/// base setup, so Reset can restore them. The anchored SetIconSprite overload retargets all four
/// anchor points to the background's transform before assigning them, so the icon is laid out
/// against the button background. The one-argument overload only swaps the sprite and keeps the
/// current anchors.
/// </summary>
public class UIIconButton : UIButtonAdv
{
    public UISprite Icon;

    private UIRect.AnchorPoint _bottomAnchor;
    private UIRect.AnchorPoint _leftAnchor;
    private UIRect.AnchorPoint _rightAnchor;
    private UIRect.AnchorPoint _topAnchor;
    private string _spriteName;

    protected override void AwakeInternal()
    {
        base.AwakeInternal();
        _bottomAnchor = Icon.bottomAnchor;
        _leftAnchor = Icon.leftAnchor;
        _rightAnchor = Icon.rightAnchor;
        _topAnchor = Icon.topAnchor;
        _spriteName = Icon.spriteName;
    }

    public void Reset()
    {
        Icon.bottomAnchor = _bottomAnchor;
        Icon.leftAnchor = _leftAnchor;
        Icon.rightAnchor = _rightAnchor;
        Icon.topAnchor = _topAnchor;
        Icon.spriteName = _spriteName;
    }

    public void SetIconSprite(string spriteName)
    {
        Icon.spriteName = spriteName;
    }

    public void SetIconSprite(string spriteName, UIRect.AnchorPoint left, UIRect.AnchorPoint right, UIRect.AnchorPoint bottom, UIRect.AnchorPoint top)
    {
        SetIconSprite(spriteName);
        left.target = right.target = bottom.target = top.target = Background.transform;
        Icon.bottomAnchor = bottom;
        Icon.leftAnchor = left;
        Icon.rightAnchor = right;
        Icon.topAnchor = top;
    }
}
