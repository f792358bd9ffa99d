/*
 * Keeps up to MaxClouds cloud meshes scattered over a square sky that reaches SkySize units each
 * way from this object. Awake builds the set once through CloudGenerator. Update moves each cloud
 * along its own x axis at 0.5 units per second. Once a cloud passes x = 100, it is destroyed and a
 * new one is built at x = -100. Color and IsVisible are shared tint state, and setting either one
 * re-tints every cloud.
 */
using Assets.Scripts.Sky;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CloudController : MonoBehaviour
{
    /// <summary>
    /// Size is the cloud's size scaled to 0..1, kept so the tint can be worked out again whenever
    /// Color or IsVisible changes.
    /// </summary>
    private struct CloudInfo
    {
        public GameObject Cloud;
        public float Size;
    }


    private const int MaxClouds = 20;
    private const int SkySize = 100;
    private const int MinCloudSize = 10;
    private const int MaxCloudSize = 30;

    public GameObject CloudPrefab;
    private Transform _cloudsContainer;
    private CloudGenerator _generator;

    private bool _isVisible;
    private bool _isActive;

    private readonly List<CloudInfo> _clouds = new List<CloudInfo>(MaxClouds);


    /// <summary>
    /// _isActive is set before the object is enabled, so OnEnable's reapply of Color already sees
    /// it as true.
    /// </summary>
    public void SetActive( bool state )
    {
        _isActive = state;
        gameObject.SetActive( state );
    }

    void Awake()
    {
        _cloudsContainer = transform;
        _generator = new CloudGenerator();
        _isVisible = true;
        InitClouds();
    }

    void OnEnable()
    {
        // Assigning Color to itself reapplies the stored colour to every cloud, picking up any
        // change that was stored while inactive.
        Color = Color;
    }

    private void InitClouds()
    {
        for(int i = 0; i < MaxClouds; i++)
            BuildCloud();
    }

    private void BuildCloud()
    {
        BuildCloud( new Vector2( NGUITools.RandomRange( -SkySize, SkySize ), NGUITools.RandomRange( -SkySize, SkySize ) ) );
    }

    private void BuildCloud( Vector2 position )
    {
        if(position.x > SkySize || position.x < -SkySize ||
             position.y > SkySize || position.y < -SkySize)
        {
            throw new ArgumentOutOfRangeException("position", "Position out of the sky");
        }

        int size = NGUITools.RandomRange(MinCloudSize, MaxCloudSize);
        MeshData data = _generator.RenderCloud(_generator.GenerateCloud(size, 0.5f));
        // A grid with no filled cells yields no mesh and no cloud, so the list can hold fewer than
        // MaxClouds. The MeshData is disposed either way.
        if(data.vertices.Count > 0)
        {
            Mesh cloud = data.ToMesh();
            GameObject go = (GameObject)Instantiate(CloudPrefab);
            go.GetComponent<MeshFilter>().sharedMesh = cloud;
            // Example: size 20 gives (20 - 10) / 20 = 0.5.
            float cloudSize = (size - MinCloudSize) / (float)(MaxCloudSize-MinCloudSize);
            Color clr = GetCloudColor(cloudSize);
            // Each cloud gets its own copy of the material, so its colour can be set on its own.
            go.GetComponent<Renderer>().material = new Material(go.GetComponent<Renderer>().sharedMaterial) {color = clr};
            go.transform.parent = _cloudsContainer;
            go.transform.localPosition = new Vector3( position.x, UnityEngine.Random.value * 10, position.y );
            go.layer = gameObject.layer;
            _clouds.Add(new CloudInfo() { Cloud = go, Size = cloudSize });
        }
        MeshData.Dispose(data);
    }

    private Color GetCloudColor(CloudInfo cloud)
    {
        return GetCloudColor(cloud.Size);
    }

    private Color GetCloudColor(float size)
    {
        if(IsVisible)
        {
            float f = Mathf.Lerp( 0.0f, 0.15f, Color.grayscale );
            // Example for white: grayscale 1 gives f = 0.15, so a size 1 cloud is 0.15 darker per
            // channel. Because new Color(f, f, f) has alpha 1, the subtraction also lowers alpha,
            // so a size 0.5 cloud ends with alpha 0.5.
            return Color.Lerp( Color, Color - new Color( f, f, f ), size );
        }

        return Color;
    }

    void Update()
    {
        for(int i = 0; i < _clouds.Count; i++)
        {
            var cloudGo = _clouds[i].Cloud;
            cloudGo.transform.Translate(0.5f*Time.deltaTime, 0, 0);
            if(cloudGo.transform.localPosition.x > 100.0f)
            {
                _clouds.RemoveAt(i);
                // Destroying the object does not free a mesh assigned in code, so the mesh is
                // destroyed separately.
                Destroy(cloudGo.GetComponent<MeshFilter>().sharedMesh);
                Destroy(cloudGo.GetComponent<Renderer>().sharedMaterial);
                Destroy(cloudGo);
                BuildCloud(new Vector2(-100, NGUITools.RandomRange(-(int)SkySize, (int)SkySize)));
                i--;
            }
        }
    }

    private Color _color = Color.white;
    public Color Color
    {
        get
        {
            return _color;
        }
        set
        {
            _color = value;
            // The colour is stored even while inactive; only applying it is skipped.
            if(!_isActive)
                return;
            for(int i = 0; i < _clouds.Count; i++)
            {
                _clouds[i].Cloud.GetComponent<Renderer>().material.color = GetCloudColor(_clouds[i]);
            }
        }
    }

    public bool IsVisible
    {
        get
        {
            return _isVisible;
        }
        set
        {
            _isVisible = value;
            for(int i = 0; i < _clouds.Count; i++)
            {
                _clouds[i].Cloud.GetComponent<Renderer>().material.color = GetCloudColor(_clouds[i]);
            }
        }
    }
}
