/*
 * Reports what kind of device the game runs on: desktop by platform, tablet by physical screen
 * diagonal, small screen as neither, plus the Android API level. The two Android lookups go
 * through JNI only on first use and are cached in static fields.
 */
using System;
using UnityEngine;

public static class DeviceInfo
{
    private static bool? _isTablet;
    /// <summary>
    /// -1 means not yet read, since SDK levels are positive.
    /// </summary>
    private static float _apiLevel = -1;

    public static bool IsDesktop
    {
        get
        {
            return Application.platform == RuntimePlatform.WindowsPlayer ||
                Application.platform == RuntimePlatform.OSXEditor ||
                Application.platform == RuntimePlatform.OSXPlayer ||
                Application.platform == RuntimePlatform.OSXDashboardPlayer;
        }
    }

	public static bool IsPowerfulDevice
    {
        get
        {
			return SystemInfo.processorCount > 1 && SystemInfo.deviceModel != "Amazon Kindle Fire";
        }
    }

    public static bool IsSmallScreen
    {
        get
        {
            // Anything that is neither a tablet nor a listed desktop platform counts as small, so
            // phones land here.
            return !IsTablet && !IsDesktop;
        }
    }

    public static bool IsTablet
    {
        get
        {
            if (_isTablet == null)
            {
                _isTablet = Application.platform == RuntimePlatform.Android && IsAndroidTablet();
            }
            return _isTablet.Value;
        }
    }

    public static float ApiLevel
    {
        get
        {
            if (_apiLevel < 0)
            {
                IntPtr clas = AndroidJNI.FindClass("android.os.Build$VERSION");
                IntPtr fid = AndroidJNI.GetStaticFieldID(clas, "SDK_INT", "I");
                // Reads Build.VERSION.SDK_INT through JNI once; later reads return the cached
                // value.
                _apiLevel = AndroidJNI.GetStaticIntField(clas, fid);
            }
            return _apiLevel;
        }
    }

    public static bool IsAndroidTablet()
    {
        AndroidJavaClass unityUiPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject metrics = new AndroidJavaObject("android.util.DisplayMetrics");
        AndroidJavaObject activity = unityUiPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject manager = activity.Call<AndroidJavaObject>("getWindowManager");
        AndroidJavaObject display = manager.Call<AndroidJavaObject>("getDefaultDisplay");
        display.Call("getMetrics", metrics);

        int dpi = metrics.Get<int>("densityDpi");
        int height = metrics.Get<int>("heightPixels");
        int width = metrics.Get<int>("widthPixels");

        // Pixel diagonal divided by dpi: 1080x1920 at 480 dpi is about 4.59 inches, a phone;
        // 1600x2560 at 320 dpi is about 9.43, a tablet.
        float diagonalInInches = Mathf.Sqrt(
            (Mathf.Pow(width, 2) + Mathf.Pow(height, 2)) / Mathf.Pow(dpi, 2));

        return diagonalInInches >= 6.0f;
    }

    public static bool Is3To4RatioOrBigger
    {
        get
        {
            // Divides the shorter side by the longer, so orientation does not matter: 768x1024
            // gives 0.75 and passes, 1080x1920 gives 0.5625 and fails.
            if (Screen.width > Screen.height)
                return Assets.Scripts.Tools.EnhancedMath.RoundUp((float)Screen.height / (float)Screen.width, 3) >= 0.75;
            else
                return Assets.Scripts.Tools.EnhancedMath.RoundUp((float)Screen.width / (float)Screen.height, 3) >= 0.75;
        }
    }
}
