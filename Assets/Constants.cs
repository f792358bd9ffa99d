/// <summary>
/// Holds settings shared across the game and a helper that flips a block-face direction. Most
/// members are fixed strings and numbers. The save-path properties are rebuilt on every read from
/// the current Globals.GameType, so the folder they point at follows the game mode at that moment.
/// Those properties return format templates rather than finished paths: callers still pass a base
/// folder and a world name to string.Format. Preference keys, scene names, links, and server and
/// network limits are plain values with no behaviour.
/// </summary>
public static class CardinalDirectionsExtensions
{
    public static CardinalDirections Inverse(this CardinalDirections dir)
    {
        // Each of the six faces maps to its opposite, so applying Inverse twice returns the
        // starting face.
        switch (dir)
        {
            case CardinalDirections.Bottom:
                return CardinalDirections.Top;
            case CardinalDirections.Top:
                return CardinalDirections.Bottom;
            case CardinalDirections.North:
                return CardinalDirections.South;
            case CardinalDirections.South:
                return CardinalDirections.North;
            case CardinalDirections.West:
                return CardinalDirections.East;
            case CardinalDirections.East:
                return CardinalDirections.West;
        }
        // None, and any value outside the six listed faces, falls through to None, so callers can
        // check for "no valid opposite".
        return CardinalDirections.None;
    }
}

public class Constants
{
    //Save constants
    public const string SaveDirName = "Saved";
    public const string RegionDirName = "region";
    public const string ScreenShotName = "screen.png";
    /// <summary>
    /// Reads Globals.GameType on every access: Creative mode yields Saved/Creative, and any other
    /// mode yields Saved/Survival.
    /// </summary>
    public static string SaveSubDirName { get { return string.Format("{0}/{1}", SaveDirName, Globals.GameType == GameType.Creative ? CreativeSaveDirName : SurvivalSaveDirName); } }
    /// <summary>
    /// Doubled braces come out of this Format call as single ones. In Creative mode the result is
    /// the template {0}/Saved/Creative/{1}/, which still needs a base folder and a world name.
    /// </summary>
    public static string SavePathMap { get { return string.Format("{{0}}/{0}/{{1}}/", SaveSubDirName); } }
    /// <summary>
    /// Built the same way with one more folder level, giving {0}/Saved/Survival/{1}/region/ in
    /// Survival mode.
    /// </summary>
    public static string SavePathRegion { get { return string.Format("{{0}}/{0}/{{1}}/{1}/", SaveSubDirName, RegionDirName); } }
    public static string ScreenShotSavePathMap { get { return string.Format("{{0}}/{0}/{{1}}/{1}", SaveSubDirName, ScreenShotName); } }
    /// <summary>
    /// Leaves only the base-folder placeholder, because this screenshot sits directly in the mode
    /// folder rather than inside a world folder.
    /// </summary>
    public static string ScreenShotSaveTempPathMap { get { return string.Format("{{0}}/{0}/{1}", SaveSubDirName, ScreenShotName); } }

    public const string DownloadPathMap = "{0}/Downloaded/{1}";
    public const string UploadPathMap = "{0}/Upload/{1}";
    public const string StreamingAssetsPathMap = "{0}/Maps/{1}/";
    public const string StreamingAssetsPathLevel = "{0}/Maps/{1}/{2}";
    public const string DefaultWorldName = "World_{0}";
    public const string LevelDatName = "level.dat";
    public const string SavedChunksName = "saved.chk";
    /// <summary>
    /// Takes two format arguments. The leading slash means it is appended to a folder path rather
    /// than combined with one.
    /// </summary>
    public const string McrName = "/r.{0}.{1}.mcr";

    public const string DefaultPlayerName = "Johny";

    public const string CreativeSaveDirName = "Creative";
    public const string SurvivalSaveDirName = "Survival";

    public static bool IsDebugMode { get; set; }

    //Special constants
    public const bool FogEnabled = true;
    /// <summary>
    /// Because this is const, its value is copied into compiled callers, so other assemblies see a
    /// change only after they are rebuilt.
    /// </summary>
    public const int BuildNumber = 4;
    public const string ClientVersionActual = "1.2.1";
    /// <summary>
    /// Unlike the neighbouring constants, this is a mutable static field, so its value can change
    /// at run time.
    /// </summary>
    public static int RateUsPeriod = 10;

    public const int MaxEventSize = 5000;

    /// <summary>
    /// These strings are the keys under which values are stored. Changing one leaves values saved
    /// earlier unreadable under the new key. Note that AkkaServerAddress holds the key text
    /// AkkaServerAdres, and that text is what is stored.
    /// </summary>
    public class Prefs
    {
        public const string AdsShowPref = "AdsShow";
        public const string ChunkLoadRadiusPref = "ChunkLoadRadius";
        public const string FPSPref = "FPS";
        public const string HotKeysPref = "HotKeys";
        public const string InvertYAxisPref = "InvertYAxis";
        public const string HideMovePad = "HideMovePad";
        public const string Autojump = "Autojump";
        public const string LockScreenOrientation = "LockScreenOrientation";
        public const string DarkAreaBrightness = "DarkAreaBrightness";
        public const string EnableSkies = "EnableSkies";

        public const string MusicValuePref = "MusicValue";
        public const string PlayerNamePref = "PlayerName";
        public const string Rated = "Rated";
        public const string CreativeGamesMoved = "CreativeGamesMoved";
        public const string SkinPref = "Skin";
        public const string SoundValuePref = "SoundValue";
        public const string AkkaServerAuthId = "AkkaServerAuthId";
        public const string AkkaServerAuthKey = "AkkaServerAuthKey";
        public const string AkkaServerAddress = "AkkaServerAdres";
        public const string LeftHandedMode = "LeftHandedMode";
        public const string SplitControlsMode = "SplitControlsMode";
        public const string ApplicationIsStarted = "ApplicationIsStarted";
        public const string RateUsPeriod = "RateUsPeriod";
        public const string GamesStarted = "GamesStarted";
        public const string BuildNumber = "BuildNumber";
        public const string IsFlying = "IsFlying";
        public const string LastShownTip = "LastShownTip";
    }

    public class CachedObjectsNames
    {
        public static readonly string CachedChunk = "CachedChunk";
    }

    /// <summary>
    /// Both members are negative, which keeps them distinct from zero and from any positive number
    /// held in the same int.
    /// </summary>
    public enum ClientUpdateUrgency : int
    {
        UpdateAvailable = -1,
        CriticalUpdateAvailable = -2,
    }

    public static class Links
    {
        public const string Wiki = "http://wocbriritec.wikia.com/wiki/Woc.briritec_Wiki";
        public const string Forum = "http://woc.briritec.example/forum";
        public const string Videos = "http://www.youtube.com/user/WoCBriritec/feed";
        public const string WebSite = "http://woc.briritec.example/";
        public const string Updates = "http://woc.briritec.example/content/updates";
        public const string Facebook = "https://www.facebook.com/worldofcubesonline";
        public const string Twitter = "https://twitter.com/WoCBriritec";
    }

    public static class Scenes
    {
        public const string Menu = "Menu";
        public const string Game = "Game";
        public const string Empty = "Empty";
    }

    #region Akka server constants
    public const int AkkaServerPort = 25565;
    public const string AkkaServerDefaultHost = "planet.briritec.example";
    #endregion Akka server constants

    #region Network constants

    public const int NetBufferSize = 512;
    public const int MaxReconnectTriesCount = 3;
    #endregion

    #region Other Constants

    /// <summary>
    /// Tolerance for comparing floats, since exact equality fails on small rounding differences.
    /// </summary>
    public const float EpsilonFloat = 0.001f;
    #endregion
}
