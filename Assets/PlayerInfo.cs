
/// <summary>
/// Holds a player's id, name, skin, position and weapon; Skin casts SkinId through a byte.
/// </summary>
public class PlayerInfo
{
    public int Id;
    public string Name;
    public int SkinId;
    public MultiplayerPosition MpPosition;
    public int WeaponId;

    public Skin Skin { get { return (Skin) (byte) SkinId; } }
}
