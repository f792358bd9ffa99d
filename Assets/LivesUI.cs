using UnityEngine;

public class LivesUI : PoisonableStatsUIBase
{
    /// <summary>
    /// Lives row of poisonable stat sprites, with names prefixed life.
    /// </summary>
    protected override void AwakeInternal()
    {
        SpritePrefix = "life";
        base.AwakeInternal();
    }
}
