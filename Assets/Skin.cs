/// <summary>
/// Player skin stored as a byte and numbered in the declared order from Red at 0 to Queen at 23, so
/// reordering changes the stored values.
/// </summary>
public enum Skin : byte
{
    Red = 0,
    Sensei,
    Military,
    Pirate,
    Cop,
    EagleEye,
    Flash,
    Bee,
    Robo,
    Tux,
    Emily,
    Diana,
    Jessica,
    Victoria,
    Rachel,
    Jennifer,
    Lily,
    Mary,
    Caroline,
    Vanessa,
    Vampire,
    Zombie,
    King,
    Queen
}
