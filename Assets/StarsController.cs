/*
 * Shows a dome of stars at night on a clock-driven cycle like the moon's. Start builds StarsCount
 * stars once from a generator seeded with the map's seed, so the same map always gets the same
 * sky. It merges them into this object's single mesh, then loops forever: hidden by day, fade in,
 * night, fade out. During the visible phases the dome turns about y according to the clock's tick
 * count. Fades change the alpha of the renderer's material, and by day the renderer is disabled.
 */
using System;
using System.Linq;
using Assets.Scripts.Tools;
using UnityEngine;

public class StarsController : MonoBehaviour
{
    private const int StarsRadius = 77;
    private const int StarsCount = 100;

    public GameObject StarPrefab;

    private MeshFilter _starsMesh;
    /// <summary>
    /// Stars begin appearing at 19:00, where the day period ends, so WaitDay hands over straight to
    /// AppearStars.
    /// </summary>
    private static readonly TimeDatePeriod StarsAppearsTimePeriod = new TimeDatePeriod(new TimeDate(19, 0, 0), new TimeDate(20, 0, 0));
    private static readonly TimeDatePeriod NightTimePeriod = new TimeDatePeriod(new TimeDate(20, 0, 0), new TimeDate(4, 0, 0));
    private static readonly TimeDatePeriod StarsDisappearsTimePeriod = new TimeDatePeriod(new TimeDate(4, 0, 0), new TimeDate(5, 0, 0));
    private static readonly TimeDatePeriod DayTimePeriod = new TimeDatePeriod(new TimeDate(5, 0, 0), new TimeDate(19, 0, 0));
    private TimeController _timer;

    private Material _starsMaterial;

    private Renderer _starsRenderer;
    private Transform _starsDome;
    private Map _map;

    void Awake()
    {
        // Single throws unless exactly one active Map is found.
        _map = NGUITools.FindActive<Map>().Single();
    }
    
    public void SetActive(bool state)
    {
        gameObject.SetActive(state);
    }

    System.Collections.IEnumerator Start()
    {
        _starsRenderer = GetComponent<Renderer>();
        _starsMesh = GetComponent<MeshFilter>();
        _starsMaterial = _starsRenderer.material;
        _timer = TimeController.Instance;
        _starsDome = transform;
        // This needs _starsMesh from above. The seed makes the same map always give the same star
        // layout.
        CreateStars(_map.Seed);
        // Turning the dome now matches it to the clock before the first night.
        RotateStars(_timer.Now);

        while (true)
        {
            yield return StartCoroutine(WaitDay());
            yield return StartCoroutine(AppearStars());
            yield return StartCoroutine(ShowStars());
            yield return StartCoroutine(DissapearStars());
        }
    }

    private System.Collections.IEnumerator WaitDay()
    {
        _starsRenderer.enabled = false;

        while(true)
        {
            TimeDate time = _timer.Now;

            if(DayTimePeriod.IsContains(time))
            {
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                break;
            }
        }
    }

    private System.Collections.IEnumerator AppearStars()
    {
        _starsRenderer.enabled = true;

        TimeDate time = _timer.Now;

        while(StarsAppearsTimePeriod.IsContains(time))
        {
            Color color = _starsMaterial.color;
            color.a = StarsAppearsTimePeriod.InverseLerp(time);
            _starsMaterial.color = color;

            RotateStars(time);
            
            yield return null;
            yield return null;

            time = _timer.Now;
        }
    }

    private System.Collections.IEnumerator ShowStars()
    {
        TimeDate time = _timer.Now;

        while (NightTimePeriod.IsContains(time))
        {
            RotateStars(time);

            yield return null;
            yield return null;
            
            time = _timer.Now;
        }
    }

    private System.Collections.IEnumerator DissapearStars()
    {
        TimeDate time = _timer.Now;

        while(StarsDisappearsTimePeriod.IsContains(time))
        {
            Color color = _starsMaterial.color;
            color.a = 1 - StarsDisappearsTimePeriod.InverseLerp(time);
            _starsMaterial.color = color;

            RotateStars(time);

            yield return null;
            yield return null;

            time = _timer.Now;
        }

        // WaitDay also disables the renderer, so the stars stay hidden through the day.
        _starsRenderer.enabled = false;
    }

    private void RotateStars(TimeDate time)
    {
        // The dome turns one degree per 100 ticks, so 36000 ticks make a full turn.
        float rotation = ((float)time.Ticks/100f);
        
        _starsDome.localRotation = Quaternion.Euler(0, rotation, 0);
    }

    private void CreateStars(int seed)
    {
        System.Random r = new System.Random(seed);

        GameObject[] starArray = new GameObject[StarsCount];

        for(int i = 0; i < StarsCount; i++)
        {
            // Next excludes its upper bound, so psi spans 0 to 199 degrees and theta 0 to 179.
            // Since sin(theta) is never negative here, y is negative only when psi passes 180.
            float psi = r.Next(0, 200) * Mathf.Deg2Rad;
            float theta = r.Next(0, 180) * Mathf.Deg2Rad;

            float x = StarsRadius * Mathf.Sin(psi) * Mathf.Cos(theta);
            float y = StarsRadius * Mathf.Sin(psi) * Mathf.Sin(theta);
            float z = StarsRadius * Mathf.Cos(psi);

            GameObject star = (GameObject)Instantiate(StarPrefab);
            star.transform.parent = transform;
            star.transform.localPosition = new Vector3(x, y, z);
            // Star sizes vary from 0.2 to 0.5 times the child's unit scale.
            star.transform.GetChild(0).localScale = Vector3.one * ((float)r.NextDouble() * 0.3f + 0.2f);
            star.transform.position -= transform.position;

            // Each star turns to face the world origin.
            star.transform.LookAt(Vector3.zero);
            starArray[i] = star;
        }

        var meshes = starArray.Select(s => s.GetComponentInChildren<MeshFilter>()).ToArray();

        CombineInstance[] combine = new CombineInstance[StarsCount];

        for (int i = 0; i < StarsCount; i++)
        {
            combine[i].mesh = meshes[i].sharedMesh;
            combine[i].transform = meshes[i].transform.localToWorldMatrix;
            // Destroy takes effect only at frame end. The star objects serve only as templates,
            // and their meshes and matrices have already been read.
            Destroy(starArray[i]);
        }
        
        if(_starsMesh.mesh == null)
        {
            _starsMesh.mesh = new Mesh();
        }
        // mergeSubMeshes true yields one submesh drawn with one material, and useMatrices true
        // bakes each star's world placement into the vertices.
        _starsMesh.mesh.CombineMeshes(combine, true, true);
    }
}
