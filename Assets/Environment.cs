/*
 * Sets fog, the background camera colour and the clouds to match what the camera is inside: air,
 * water or lava, judged from the map block at its position. Update reads the block only when the
 * camera enters another map cell, and calls SetEnvironment only when the kind changes. Setting
 * Light scales every colour and reapplies them for the current kind. Init shows the sun, moon and
 * stars only in survival mode, and shows the clouds according to the stored option.
 */
using System;
using UnityEngine;
using Assets.Scripts.Tools;

public class Environment : MonoBehaviour
{
    /// <summary>
    /// These values index BackgroundColors and CloudsColors, so both arrays must keep the order
    /// Air, Water, Lava.
    /// </summary>
    private enum EnvironmentType
    {
        Air,
        Water,
        Lava
    }

    public CloudController Clouds;

    private static readonly Color InWaterBaseColor = new Color32(107, 158, 158, 255);
    private static readonly Color InLavaBaseColor = new Color( 185f / 255f, 50f / 255f, 50f / 255f );

    private static readonly Color BackgroundBaseColor = new Color( 183f / 255f, 212f / 255f, 236f / 255f );
    private static readonly Color[] BackgroundColors = new[] { BackgroundBaseColor, InWaterBaseColor, InLavaBaseColor };

    private static readonly Color CloudsBaseColor = Color.white;
    private static readonly Color CloudsInWaterColor = new Color32(98, 161 , 161, 255);
    private static readonly Color[] CloudsColors = new[] { CloudsBaseColor, CloudsInWaterColor, InLavaBaseColor };
    
    public Camera BackgroundCamera;

    [SerializeField]
    private Transform PlayerCamera;
    [SerializeField]
    private Map Map;
    [SerializeField]
    private SunController Sun;
    [SerializeField]
    private StarsController Stars;
    [SerializeField]
    private MoonController Moon;

    public float Light
    {
        get { return _light; }
        set 
        { 
            _light = value;
            // Here the clouds always take their CloudsColors entry, also in water or lava, while
            // SetEnvironment gives them the background colour there.
            Clouds.Color = CloudsColor(_oldEnvironment);
            RenderSettings.fogColor = FogColor(_oldEnvironment);
            BackgroundCamera.backgroundColor = BackgroundColor(_oldEnvironment);
        }
    }
    /// <summary>
    /// Multiplying a Color by this value scales all four channels, alpha included, so 0.5 halves
    /// each one.
    /// </summary>
    private float _light = 1f;

    public void Init(bool isSurvivalMode)
    {
        Sun.SetActive( isSurvivalMode );
        Moon.SetActive( isSurvivalMode);
        Stars.SetActive( isSurvivalMode );
        
        Clouds.SetActive( OptionsStorage.EnableClouds );
    }

    private Vector3i _cameraPos;

    void Update()
    {
        Vector3i pos = Vector3i.Unity2MapPosition(PlayerCamera.position);

        if (pos != _cameraPos)
        {
            BlockData block = Map.GetBlockData(pos);
            EnvironmentType env = GetEnvironment(block);
            
            if (env != _oldEnvironment)
            {
                SetEnvironment(env);
                _oldEnvironment = env;
            }

            _cameraPos = pos;
        }
    }

    /// <summary>
    /// Because this starts at Air, Update does not apply the air settings until the camera has left
    /// air once.
    /// </summary>
    private EnvironmentType _oldEnvironment = EnvironmentType.Air;

    void SetEnvironment(EnvironmentType et)
    {
        RenderSettings.fogColor = FogColor(et);
        BackgroundCamera.backgroundColor = BackgroundColor(et);

        switch (et)
        {
            case EnvironmentType.Air:
                RenderSettings.fog = false;
                RenderSettings.fogEndDistance = OptionsStorage.FogDistance;
                // Fog is off in air, but its range is still set, so FogDistance 100 gives a range
                // of 90 to 100.
                RenderSettings.fogStartDistance = RenderSettings.fogEndDistance * 0.9f;
                Clouds.IsVisible = true;
                Clouds.Color = CloudsColor(et);
                break;
            case EnvironmentType.Water:
                RenderSettings.fog = true;
                // In water the fog starts at the camera, so FogDistance 100 ends it at 30.
                RenderSettings.fogEndDistance = OptionsStorage.FogDistance * 0.3f;
                RenderSettings.fogStartDistance = 0f;
                Clouds.IsVisible = false;
                // The clouds take the background colour here, which is already scaled by Light.
                Clouds.Color = BackgroundColor(et);
                break;
            case EnvironmentType.Lava:
                RenderSettings.fog = true;
                RenderSettings.fogEndDistance = 2;
                RenderSettings.fogStartDistance = 0;
                Clouds.IsVisible = false;
                Clouds.Color = BackgroundColor(et);
                break;
            default:
                throw new ArgumentOutOfRangeException("et");
        }

        Logger.Log(Logger.LogComponents.Gameplay, new string[]{"Set environment " + et});
    }

    private static EnvironmentType GetEnvironment(BlockData block)
    {
        switch (block.Id)
        {
            // Ids 8 and 9 count as water and 10 and 11 as lava; any other id falls back to air.
            case 8:
            case 9:
                return EnvironmentType.Water;
            case 10:
            case 11:
                return EnvironmentType.Lava;
            default:
                return EnvironmentType.Air;
        }
    }

    /// <summary>
    /// Fog and background read the same table, so the fog always matches the background.
    /// </summary>
    private Color FogColor(EnvironmentType env)
    {
        return BackgroundColors[(int)env]*_light;
    }

    private Color BackgroundColor(EnvironmentType env)
    {
        return BackgroundColors[(int)env]*_light;
    }

    private Color CloudsColor(EnvironmentType env)
    {
        return CloudsColors[(int)env]*_light;
    }
}
