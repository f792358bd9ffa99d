/// <summary>
/// Switches between Icon and IconActive: setting Active enables exactly one of them, and
/// StartInternal hides IconActive if Active was not set to true before Start.
/// </summary>
public class UIStateButton : UIIconButton
{
    public UISprite IconActive;

    private bool _active;

    public bool Active
    {
        get { return _active; }
        set
        {
            _active = value;
            Icon.enabled = !value;
            IconActive.enabled = value;
        }
    }

    protected override void StartInternal()
    {
        base.StartInternal();
        if(!_active)
        {
            IconActive.enabled = false;
        }
    }
}
