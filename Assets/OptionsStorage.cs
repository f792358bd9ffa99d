/*
 * Keeps game settings in static fields that mirror Unity PlayerPrefs. The static constructor runs
 * Init to load the values, and each property setter updates its field and writes its key back.
 * PlayerPrefs.Save is called explicitly only during the build-number update in Init. Some setters
 * also apply their effect at once, such as screen orientation and fog distance. Reset and
 * DeletePref erase stored keys and reload from defaults.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public static class OptionsStorage
{
    public static string AkkaServerAddress
    {
        get { return _akkaServerAddress; }
        set
        {
            _akkaServerAddress = value;
            // The key name differs from the property name; Init reads this same key, so both must
            // change together.
            PlayerPrefs.SetString("AkkaServerAdres", value);
        }
    }

    public static bool IsFlying
    {
        get { return _isFlying; }
        set
        {
            _isFlying = value;
            PlayerPrefs.SetInt("IsFlying", _isFlying ? 1 : 0);
        }
    }

    /// <summary>
    /// Devices reporting at most 256 MB of system memory get a radius of 1; others are capped at 6.
    /// </summary>
    public static int MaxChunkRadius
    {
        get
        {
            if (SystemInfo.systemMemorySize <= 256)
                return 1;
            return 6;
        }
    }

    /// <summary>
    /// Recommended framerate.
    /// </summary>
    public static int FPS
    {
        get
        {
            if (DeviceInfo.IsTablet)
                return 60;
            // for phones with 60hz refresh rate (Galaxy S5 and others)
            return 48;
        }
    }

    /// <summary>
    /// Both flags come from the volumes, so muting means setting a volume to 0.
    /// </summary>
    public static bool IsMusicEnabled { get { return MusicVolume > 0f; } }
    public static bool IsSoundEnabled { get { return SoundVolume > 0f; } }

    public static float MusicVolume
    {
        get
        {
            return _musicVolume;
        }
        set
        {
            // Clamped to 0..1 before saving, so 1.5 is saved as 1.
            _musicVolume = Mathf.Clamp01(value);
            PlayerPrefs.SetFloat("MusicValue", _musicVolume);
        }
    }

    public static float SoundVolume
    {
        get
        {
            return _soundVolume;
        }
        set
        {
            _soundVolume = Mathf.Clamp01(value);
            PlayerPrefs.SetFloat("SoundValue", _soundVolume);
        }
    }

    public static string PlayerName
    {
        get
        {
            return _playerName;
        }
        set
        {
            // Persists the name; SetPlayerName changes only the in-memory value until
            // LoadPlayerName or Init reads the stored one back.
            PlayerPrefs.SetString("PlayerName", value);
            _playerName = value;
        }
    }

    public static void SetPlayerName(string name)
    {
        _playerName = name;
    }

    public static short Skin
    {
        get
        {
            return _skin;
        }
        set
        {
            _skin = value;
            PlayerPrefs.SetInt("Skin", _skin);
        }
    }

    public static bool InvertYAxis
    {
        get
        {
            return _invertYAxis;
        }
        set
        {
            _invertYAxis = value;
            PlayerPrefs.SetInt("InvertYAxis", _invertYAxis ? 1 : 0);
        }
    }

    public static bool IsRated
    {
        get { return _rated; }
        set
        {
            _rated = value;
            PlayerPrefs.SetInt("Rated", _rated ? 1 : 0);
        }
    }

    public static bool ApplicationIsApplicationIsStarted
    {
        get { return _applicationIsStarted; }
        set
        {
            _applicationIsStarted = value;
            PlayerPrefs.SetInt("ApplicationIsStarted", _applicationIsStarted ? 1 : 0);
        }
    }

    public static int GamesStarted
    {
        get { return _gamesStarted; }
        set
        {
            _gamesStarted = value;
            PlayerPrefs.SetInt("GamesStarted", _gamesStarted);
        }
    }

    public static int RateUsPeriod
    {
        get { return _rateUsPeriod; }
        set
        {
            _rateUsPeriod = value;
            PlayerPrefs.SetInt("RateUsPeriod", _rateUsPeriod);
        }
    }

    /// <summary>
    /// Distance from the fog where there are no more chunks
    /// Measured in blocks.
    /// </summary>
    public static int FogDistance { get { return (int)(ChunkletLookRadius * 1.5f * 16); } }

    /// <summary>
    /// How far the chunks will be drawn.
    /// </summary>
    /// <remarks>
    /// Примерный расчет памяти для чанков
    /// 24x24x24 (22.73 Mb)
    /// 384 x 411648 k x 1408000 e
    /// К-во блоков       к-во ребер.
    /// </remarks>
    public static int ChunkletLookRadius
    {
        get
        {
            return _chunkletLookRadius;
        }
        set
        {
            // Clamped to 1..MaxChunkRadius, then fog end and camera far clip follow. Asking for 10
            // on a device above 256 MB stores 6 and sets both to 6 × 1.5 × 16 = 144 blocks.
            _chunkletLookRadius = Mathf.Clamp(value, 1, MaxChunkRadius);
            PlayerPrefs.SetInt("ChunkLoadRadius", _chunkletLookRadius);
            RenderSettings.fogEndDistance = FogDistance;
            _mainCameraFarClip = FogDistance;
        }
    }

    private static int _chunkletLookRadius;

    public static int MainCameraFarClip
    {
        get { return _mainCameraFarClip; }
    }

    public static long AkkaServerAuthId
    {
        get
        {
            return _authId;
        }
        set
        {
            _authId = value;
            // Saved as a string; Init reads it back with Int64.Parse, defaulting to -1, and the
            // parse throws if the stored text is not a number.
            PlayerPrefs.SetString("AkkaServerAuthId", value.ToString());
        }
    }

    public static string AkkaServerAuthKey
    {
        get
        {
            return _authKey;
        }
        set
        {
            _authKey = value;
            PlayerPrefs.SetString("AkkaServerAuthKey", value);
        }
    }

    public static bool CreativeGamesMoved
    {
        get { return _creativeGamesMoved; }
        set
        {
            _creativeGamesMoved = value;
            PlayerPrefs.SetInt("CreativeGamesMoved", _creativeGamesMoved ? 1 : 0);
        }
    }

    public static bool IsLeftHandedMode
    {
        get { return _isLeftHandedMode; }
        set
        {
            _isLeftHandedMode = value;
            PlayerPrefs.SetInt("LeftHandedMode", _isLeftHandedMode ? 1 : 0);
        }
    }

    public static bool IsSplitControlMode
    {
        get { return _isSplitControlMode; }
        set
        {
            _isSplitControlMode = value;
            PlayerPrefs.SetInt("SplitControlsMode", _isSplitControlMode ? 1 : 0);
        }
    }

    public static bool HideMovePad
    {
        get { return _hideMovePad; }
        set
        {
            _hideMovePad = value;
            PlayerPrefs.SetInt("HideMovePad", _hideMovePad ? 1 : 0);
        }
    }

    public static bool Autojump
    {
        get { return _autojump; }
        set
        {
            _autojump = value;
            PlayerPrefs.SetInt("Autojump", _autojump ? 1 : 0);
        }
    }

    public static bool LockScreenOrientation
    {
        get { return _lockScreenOrientation; }
        set
        {
            _lockScreenOrientation = value;
            // The orientation is applied before saving so the change shows at once.
            SetScreenOrientation();
            PlayerPrefs.SetInt("LockScreenOrientation", _lockScreenOrientation ? 1 : 0);
        }
    }

    public static float DarkAreaBrightness
    {
        get { return _darkAreaBrightness; }
        set
        {
            _darkAreaBrightness = value;
            PlayerPrefs.SetFloat("DarkAreaBrightness", _darkAreaBrightness);
        }
    }

    public static bool EnableClouds
    {
        get { return _enableClouds; }
        set
        {
            _enableClouds = value;
            PlayerPrefs.SetInt("EnableSkies", _enableClouds ? 1 : 0);
        }
    }

    public static int LastShownTip
    {
        get { return _lastShownTip; }
        set
        {
            _lastShownTip = value;
            PlayerPrefs.SetInt("LastShownTip", _lastShownTip);
        }
    }

    public static string PersistentDataPath { get; private set; }

    private static float _musicVolume, _soundVolume;
    private static string _playerName;
    private static short _skin;
    private static bool _invertYAxis;
    private static bool _rated;
    private static int _gamesStarted;
    private static bool _applicationIsStarted;
    /// <summary>
    /// Stored settings version; Init resets several values when it is below 4.
    /// </summary>
    private static int _buildNumber;
    private static bool _isFlying;
    private static long _authId;
    private static string _authKey;
    private static string _akkaServerAddress;
    private static int _rateUsPeriod;
    private static int _mainCameraFarClip;
    private static bool _creativeGamesMoved;
    private static bool _isLeftHandedMode;
    private static bool _isSplitControlMode;
    private static bool _hideMovePad;
    private static bool _autojump;
    private static bool _lockScreenOrientation;
    private static float _darkAreaBrightness;
    private static bool _enableClouds;
    private static int _lastShownTip;

    /// <summary>
    /// Runs once, before the first use of any member, so every getter sees loaded values.
    /// </summary>
    static OptionsStorage()
    {
        Init();
    }

    private static void Init()
    {
        _musicVolume = PlayerPrefs.GetFloat("MusicValue", 0.8f);
        // Sound volume is loaded capped at 0.3, while its setter allows up to 1.
        _soundVolume = Mathf.Clamp(PlayerPrefs.GetFloat("SoundValue", 0.3f), 0f, 0.3f);

        LoadPlayerName();

        if (String.IsNullOrEmpty(_playerName))
        {
            // With no stored name, a random skin is picked and saved. The int overload of
            // Random.Range excludes its upper bound, so values run from 0 to the Skin count minus
            // 2.
            Skin = (short)Random.Range(0, Enum.GetValues(typeof(Skin)).Length - 1);
        }
        else
        {
            _skin = (short)PlayerPrefs.GetInt("Skin");
        }
        // A missing int key reads as 0, so these flags default to off.
        _invertYAxis = PlayerPrefs.GetInt("InvertYAxis") == 1;
        _isLeftHandedMode = PlayerPrefs.GetInt("LeftHandedMode") == 1;
        _isSplitControlMode = PlayerPrefs.GetInt("SplitControlsMode") == 1;

        _rated = PlayerPrefs.GetInt("Rated") == 1;
        _applicationIsStarted = PlayerPrefs.GetInt("ApplicationIsStarted", 0) == 1;
        _rateUsPeriod = PlayerPrefs.GetInt("RateUsPeriod", 10);
        _gamesStarted = PlayerPrefs.GetInt("GamesStarted", 0);
        _buildNumber = PlayerPrefs.GetInt("BuildNumber", 0);
        _isFlying = PlayerPrefs.GetInt("IsFlying", 0) == 1;
        _lastShownTip = PlayerPrefs.GetInt("LastShownTip", -1);

        // Only development builds read a stored server address; release builds use the built-in
        // one.
        _akkaServerAddress = Debug.isDebugBuild
            ? PlayerPrefs.GetString("AkkaServerAdres", "planet.example")
            : "planet.example";

        _hideMovePad = PlayerPrefs.GetInt("HideMovePad") == 1;
        _autojump = PlayerPrefs.GetInt("Autojump", 1) == 1;

        _lockScreenOrientation = PlayerPrefs.GetInt("LockScreenOrientation") == 1;
        SetScreenOrientation();

        // Clouds default to on only for devices that DeviceInfo marks as powerful.
        _enableClouds = PlayerPrefs.GetInt("EnableSkies", DeviceInfo.IsPowerfulDevice ? 1 : 0) == 1;

        _darkAreaBrightness = PlayerPrefs.GetFloat("DarkAreaBrightness", 0.835f);

        PersistentDataPath = Application.persistentDataPath;

        _authId = Int64.Parse(PlayerPrefs.GetString("AkkaServerAuthId", "-1"));
        _authKey = PlayerPrefs.GetString("AkkaServerAuthKey", string.Empty);

        int defaultChunkRadius = SystemInfo.systemMemorySize <= 256 ? 1 : 4;
        // Settings stored with a build number below 4, or none at all, are updated: rating prompts
        // restart, the chunk radius takes the memory-based default through its setter, and the new
        // build number is saved explicitly.
        if (_buildNumber < 4)
        {
            IsRated = false;
            RateUsPeriod = 10;
            GamesStarted = 0;
            ChunkletLookRadius = defaultChunkRadius;
            _buildNumber = 4;
            PlayerPrefs.SetInt("BuildNumber", _buildNumber);
            PlayerPrefs.Save();
        }
        else
        {
            _chunkletLookRadius = PlayerPrefs.GetInt("ChunkLoadRadius", defaultChunkRadius);
        }

        // Set here because the else branch writes the radius field directly and skips the setter
        // that updates the far clip.
        _mainCameraFarClip = FogDistance;

        // Low-memory devices are forced to radius 1 in memory only; the stored value stays as it
        // was.
        if (SystemInfo.systemMemorySize <= 256)
        {
            _chunkletLookRadius = 1;
            _mainCameraFarClip = FogDistance;
        }
    }

    private static void SetScreenOrientation()
    {
        Screen.orientation = _lockScreenOrientation ? ScreenOrientation.LandscapeLeft : ScreenOrientation.AutoRotation;
    }

    public static void LoadPlayerName()
    {
        _playerName = PlayerPrefs.GetString("PlayerName");
    }

    /// <summary>
    /// Erases every stored key, not only the ones used here, then reloads, which saves a new random
    /// skin and the build-number update values again.
    /// </summary>
    public static void Reset()
    {
        PlayerPrefs.DeleteAll();
        Init();
    }

    /// <summary>
    /// Reloading after the deletion makes the removed setting fall back to its default.
    /// </summary>
    public static void DeletePref(string key)
    {
        PlayerPrefs.DeleteKey(key);
        Init();
    }
}
