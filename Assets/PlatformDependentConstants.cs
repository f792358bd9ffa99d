/// <summary>
/// Various value used to specific platform
/// </summary>
public class PlatformDependentConstants
{
    //Google Play
    public const string MarketName = "GooglePlay";
    /// <summary>
    /// Every member here is a const string, so its value is compiled into each assembly that
    /// references it; a change takes effect there only after that assembly is rebuilt.
    /// </summary>
    public const string MarketNameDisplay = "Google Play";
    public const string UpdateLinkAtStore = "market://details?id=com.example.planetofcubes";
    public const string GameName = "Planet of Cubes";
    /// <summary>
    /// Same store target as the update link, with one extra query parameter appended.
    /// </summary>
    public const string RateLink = "market://details?id=com.example.planetofcubes&reviewId=0";


    public const string MoreGamesLink = "https://play.google.com/store/apps/developer?id=ExampleGameStudio";
    public const string SupportLink = "http://support.example/content/support-form?platform=googleplay";

    public const string BannerId = "BANNER_ID_PLACEHOLDER";
    public const string InterstitialId = "INTERSTITIAL_ID_PLACEHOLDER";
}
