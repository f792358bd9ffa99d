/// <summary>
/// Whether the game runs as a single-player client (0) or a multiplayer client (1).
/// </summary>
public enum ClientType
{
    SinglePlayerClient = 0,
    MultiplayerClient = 1
}
