/*
 * Moves the moon through a nightly cycle driven by TimeController's clock. Start loops forever
 * through four coroutines in order. By day the moon stays hidden while the clock is polled every
 * half second. It then grows in during the appearing period, follows the night arc, and finally
 * fades out and hides. Each night switches to the next material in MoonPhases, wrapping at the
 * end.
 */
using System.Collections;
using Assets.Scripts.Tools;
using UnityEngine;

public class MoonController : MonoBehaviour
{
    private static readonly float MoonZeroAngleTime = new TimeDate(19, 0, 0).Normalized;

    /// <summary>
    /// The periods chain end to start, so each coroutine's loop stops where the next period begins.
    /// </summary>
    private static readonly TimeDatePeriod MoonAppearsTimePeriod = new TimeDatePeriod(new TimeDate(19, 30, 0), new TimeDate(20, 30, 0));
    private static readonly TimeDatePeriod NightTimePeriod = new TimeDatePeriod(new TimeDate(20, 30, 0), new TimeDate(4, 0, 0));
    private static readonly TimeDatePeriod MoonDisappearsTimePeriod = new TimeDatePeriod(new TimeDate(4, 0, 0), new TimeDate(5, 0, 0));
    private static readonly TimeDatePeriod DayTimePeriod = new TimeDatePeriod(new TimeDate(5, 0, 0), new TimeDate(19, 30, 0));

    public Transform BackgroundCamera;
    public GameObject Moon;
    public Material[] MoonPhases;
        
    private Transform _moonTransform;
    private Renderer _moonRenderer;
    private Vector3 _defaultScale;
    private int _moonPhase;
    private TimeController _timer;


    public void SetActive(bool state)
    {
        gameObject.SetActive(state);
    }


    IEnumerator Start()
    {
        _moonTransform = Moon.transform;
        _defaultScale = _moonTransform.localScale;
        _moonRenderer = Moon.GetComponent<Renderer>();
        _timer = TimeController.Instance;

        while (true)
        {
            yield return StartCoroutine(WaitDay());
            yield return StartCoroutine(MoonShow());
            yield return StartCoroutine(MoonWalk());
            yield return StartCoroutine(MoonHide());
        }
    }


    IEnumerator WaitDay()
    {
        Moon.SetActive(false);

        while (true)
        {
            TimeDate time = _timer.Now;

            if (DayTimePeriod.IsContains(time))
            {
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                break;
            }
        }
    }

    IEnumerator MoonShow()
    {
        Moon.SetActive(true);

        // _moonPhase starts at 0, so the first night uses index 1; with 4 phases the order is 1,
        // 2, 3, 0.
        _moonPhase = NGUIMath.RepeatIndex(_moonPhase + 1, MoonPhases.Length);
        _moonRenderer.material = MoonPhases[_moonPhase];

        Material moonMaterial = _moonRenderer.material;

        TimeDate time = _timer.Now;

        while (MoonAppearsTimePeriod.IsContains(time))
        {
            PlaceMoon(time);
            float ratio = MoonAppearsTimePeriod.InverseLerp(time);

            // Over the period the ratio runs from 0 to 1. The moon shrinks from twice its scale to
            // normal while alpha rises from 0 to 1.
            Vector3 scale = Vector3.Lerp(_defaultScale * 2, _defaultScale, ratio);
            float opacity = ratio;

            _moonTransform.localScale = scale;
            
            Color color = moonMaterial.color;
            color.a = opacity;

            moonMaterial.color = color;
            // Two yields per pass mean the moon is updated only every second frame.
            yield return null;
            yield return null;

            time = _timer.Now;
        }
    }

    IEnumerator MoonWalk()
    {
        TimeDate time;

        // The do-while places the moon at least once, even if night is already over.
        do
        {
            time = _timer.Now;
            PlaceMoon(time);
            yield return null;
            yield return null;
        } while (NightTimePeriod.IsContains(time));
    }

    IEnumerator MoonHide()
    {
        TimeDate time = _timer.Now;
        Material moonMaterial = _moonRenderer.material;

        while (MoonDisappearsTimePeriod.IsContains(time))
        {
            PlaceMoon(time);
            float ratio = MoonDisappearsTimePeriod.InverseLerp(time);

            // Scale jumps back to twice the default when the fade starts, then shrinks again while
            // alpha falls from 1 to 0.
            Vector3 scale = Vector3.Lerp(_defaultScale * 2, _defaultScale, ratio);
            float opacity = 1 - ratio;

            _moonTransform.localScale = scale;

            Color color = moonMaterial.color;
            color.a = opacity;

            moonMaterial.color = color;
            yield return null;
            yield return null;

            time = _timer.Now;
        }

        Moon.SetActive(false);
    }

    private void PlaceMoon(TimeDate time)
    {
        // The angle in degrees is 0 at MoonZeroAngleTime, with x = -75 cos(angle) and y = 75
        // sin(angle). So 0 puts this object at (-75, 0), 90 at (0, 75) and 180 at (75, 0).
        float radPoition = 360 * (time.Normalized - MoonZeroAngleTime);
        float boundingX = 75 * Mathf.Cos((180 - radPoition) * Mathf.Deg2Rad);
        float boundingY = 75 * Mathf.Sin(radPoition * Mathf.Deg2Rad);

        transform.localPosition = new Vector3(boundingX, boundingY, 0);
        transform.LookAt(BackgroundCamera);
    }
}
