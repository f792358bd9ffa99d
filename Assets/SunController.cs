/*
 * Moves the visible sun through a day in a coroutine loop. The sun is hidden at night, shrinks and
 * turns from red to white at sunrise, follows the clock by day, then swells and fades at sunset.
 * Start caches the sun's material, transform and scale, then runs the four phases in turn forever,
 * each lasting until the game time leaves its period. PlaceSun moves this object along an arc of
 * radius 75 and turns it toward the background camera.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.Tools;

public class SunController : MonoBehaviour
{
    public Transform BackgroundCamera;
    public GameObject Sun;

    #region Private fields
    private float _angle;
    private static readonly Color32 SunRedColor = new Color32(255, 142, 0, 255);
    private static readonly float SunZeroAngleTime = new TimeDate(5, 0, 0).Ticks;

    private Material _sunMaterial;
    private Transform _sunTransform;
    private Vector3 _defaultScale;

    private TimeController _timer;
    #endregion

    private static readonly TimeDatePeriod SunAppearsTimePeriod = new TimeDatePeriod(new TimeDate(4, 30, 0), new TimeDate(6, 00, 00));
    private static readonly TimeDatePeriod DayTimePeriod = new TimeDatePeriod(new TimeDate(6, 0, 0), new TimeDate(18, 0, 0));
    private static readonly TimeDatePeriod SunDisappearsTimePeriod = new TimeDatePeriod(new TimeDate(18, 0, 0), new TimeDate(19, 30, 0));
    /// <summary>
    /// This period runs past midnight, from 19:30 to 4:30.
    /// </summary>
    private static readonly TimeDatePeriod NightTimePeriod = new TimeDatePeriod(new TimeDate(19, 30, 0), new TimeDate(4, 30, 0));
    private static readonly TimeDatePeriod SunVisiblePeriod = SunAppearsTimePeriod + DayTimePeriod + SunDisappearsTimePeriod;

    public void SetActive(bool state)
    {
        gameObject.SetActive(state);
    }

    private IEnumerator Start()
    {
        _sunMaterial = Sun.GetComponent<Renderer>().material;
        _sunTransform = Sun.transform;
        _defaultScale = _sunTransform.localScale;
        _timer = TimeController.Instance;
        
        while (true)
        {
            yield return StartCoroutine(SunSleep());
            yield return StartCoroutine(SunRise());
            yield return StartCoroutine(SunWalk());
            yield return StartCoroutine(SunSet());
        }
    }
    /// <summary>
    /// Checks the clock every half second and ends once the time is outside the night period.
    /// </summary>
    private IEnumerator SunSleep()
    {
        Sun.SetActive(false);
        while (true)
        {
            var time = _timer.Now;

            if (NightTimePeriod.IsContains(time))
                yield return new WaitForSeconds(0.5f);
            else
                break;
        }
    }
    private IEnumerator SunRise()
    {
        Sun.SetActive(true);
        var time = _timer.Now;
        while (SunAppearsTimePeriod.IsContains(time))
        {
            // Color32.Lerp and Mathf.Lerp clamp t to 0..1, so the color stays red for the first
            // half and then moves to white. Opacity is full from one tenth onward; for example,
            // ratio 0.05 gives 127.5, cast to 127.
            var ratio = SunAppearsTimePeriod.InverseLerp(time);
            var scale = Vector3.Lerp(_defaultScale * 2, _defaultScale, ratio);

            var color = Color32.Lerp(SunRedColor, Color.white, ratio * 2 - 1);
            var opacity = (byte)Mathf.Lerp(0, 255, ratio * 10);
            color.a = opacity;

            _sunTransform.localScale = scale;
            _sunMaterial.color = color;

            PlaceSun(time);
            // The two yields mean the sun is updated every second frame.
            yield return null;
            yield return null;
            time = _timer.Now;
        }
        _sunTransform.localScale = _defaultScale;
        _sunMaterial.color = Color.white;
    }
    private IEnumerator SunWalk()
    {
        Sun.SetActive(true);
        TimeDate time;
        // The do-while places the sun at least once, even if the day period has already ended.
        do
        {
            time = _timer.Now;
            PlaceSun(time);

            yield return null;
            yield return null;

        } while (DayTimePeriod.IsContains(time));
    }
    private IEnumerator SunSet()
    {
        Sun.SetActive(true);
        var time = _timer.Now;
        while (SunDisappearsTimePeriod.IsContains(time))
        {
            var ratio = SunDisappearsTimePeriod.InverseLerp(time);
            var scale = Vector3.Lerp(_defaultScale, _defaultScale * 2, ratio);

            // White turns to red over the first half. Opacity stays 255 until ratio 0.9 and then
            // falls; for example, ratio 0.95 gives t 0.5 and alpha 127.
            var color = Color32.Lerp(Color.white, SunRedColor, ratio * 2);
            var opacity = (byte)Mathf.Lerp(255, 0, ratio * 10 - 9);
            color.a = opacity;

            _sunTransform.localScale = scale;
            _sunMaterial.color = color;

            PlaceSun(time);
            yield return null;
            yield return null;
            time = _timer.Now;
        }
        Sun.SetActive(false);
    }

    private void PlaceSun(TimeDate time)
    {
        var timeOffset = time.Normalized;
        // Values above 0.75 are shifted down by one. For Normalized 0.25 the angle is 308.6 ×
        // (0.25 + 1/24) ≈ 90.0°, placing the sun near (0, 75). For 0.8 the value becomes −0.2,
        // giving about −48.9° and a negative y.
        var tStride = (timeOffset > 0.75) ? timeOffset - 1 : timeOffset;
        _angle = 308.6f * (tStride + 1.0f / 24f);
        var x = 75f * Mathf.Cos((180f - _angle) * Mathf.Deg2Rad);
        var y = 75f * Mathf.Sin((_angle) * Mathf.Deg2Rad);
        transform.localPosition = new Vector3(x, y, 0);

        transform.LookAt(BackgroundCamera);
    }
}
