
/// <summary>
/// Holds game-wide settings in mutable static state, so every reader sees whatever client, game and
/// map type were last assigned, with the client type starting as the multiplayer client. Several
/// properties derive from these: DigTime is 2.2 for creative on the multiplayer client, 0.3 for
/// creative otherwise and 0.75 in any other game type; InteractionDistance is 10 in creative and 6
/// otherwise; IsInfinite holds on the multiplayer client or in survival. IsGenerated throws
/// ArgumentOutOfRangeException for any map type besides Saved, Random and Flat. PingTimeoutInTicks
/// at 300000000 ticks is 30 seconds.
/// </summary>
public class Globals
{
    private static MapType _mapType;
    private static GameType _gameType;

    public static int ChatMessageMaxLength = 50;
    public static long PingTimeoutInTicks = 300000000; //in Ticks, 10^7 Ticks = 1 second
    public static int MinNicknameLength = 3;
    public static int MaxNicknameLength = 32;
    public static int MaxSubscribedChunk = 225;
    public static int MinTimeBetweenMoveAction = 40;

    private static ClientType _clientType = ClientType.MultiplayerClient;
    public static bool IsMultiplayerMode
    {
        get { return ClientType == ClientType.MultiplayerClient; }
    }

    public static float DigTime
    {
        get { return IsMultiplayerMode && _gameType == GameType.Creative ? 2.2f : _gameType == GameType.Creative ? 0.3f : 0.75f; }
    }

    public static MapType MapType
    {
        get { return _mapType; }
        set { _mapType = value; }
    }

    public static GameType GameType
    {
        get { return _gameType; }
        set { _gameType = value; }
    }

    public static bool IsInfinite
    {
        get { return (ClientType == ClientType.MultiplayerClient || GameType == GameType.Survival); }
    }

    public static ClientType ClientType
    {
        get { return _clientType; }
        set { _clientType = value; }
    }

    public static bool IsSurvival
    {
        get { return GameType == GameType.Survival; }
    }

    public static bool IsGenerated
    {
        get
        {
            switch (MapType)
            {
                case MapType.Saved:
                    return false;
                case MapType.Random:
                case MapType.Flat:
                    return true;
            }

            throw new System.ArgumentOutOfRangeException();
        }
    }

    public static float InteractionDistance
    {
        get { return _gameType == GameType.Creative ? 10f : 6f; }
    }

    public static string WorldName { get; set; }
    public static bool IsGameMode { get; set; }
}
