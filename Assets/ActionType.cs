/// <summary>
/// Kinds of player input action; numbering starts at 1, so the default value 0 matches no member.
/// </summary>
public enum ActionType
{
    Click = 1,
    HoldStart,
    HoldFinish,
    ChangeWeapon
}
