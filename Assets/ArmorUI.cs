/*
 * Shows armor as a row of stat sprites and keeps the row hidden while the last value set is zero
 * or below.
 */
using UnityEngine;

public class ArmorUI : StatsUIBase
{
    private int _lastValue;

    public override bool Enabled
    {
        get { return base.Enabled; }
        set
        {
            // Refuses to show while the stored value is zero.
            if(value && _lastValue == 0) return;
            base.Enabled = value;
        }
    }

    protected override void AwakeInternal()
    {
        SpritePrefix = "armor";
        base.AwakeInternal();
    }

    public override void SetValue(int val)
    {
        _lastValue = val;
        if(Enabled = val > 0)
        {
            base.SetValue(val);
        }
    }
}
