/*
 * Keeps a light-level offset in step with the time of day and passes changes on to lighting. After
 * SubscribeForTicks, each timer tick computes the wanted offset from the day phase. Only a
 * different value triggers UpdateLighting, which stores it, raises the instance event, marks chunk
 * meshes for relighting and updates LightComputer and the environment light. The offset is static,
 * so all instances share it and each constructor resets it to 0.
 */
using System;

// ReSharper disable once CheckNamespace
public class SunLightController
{
    private readonly Map _map;
    private readonly Environment _environment;
    private readonly TimeController _timer;

    private static int _currentLightLevelOffset;

    public static int CurrentLightLevelOffset
    {
        get { return _currentLightLevelOffset; }
    }

    public static event Action LightLevelOffsetChanged;

    private static void OnLightLevelOffsetChanged()
    {
        if (LightLevelOffsetChanged != null) LightLevelOffsetChanged();
    }

    public event Action<int> CurrentLightLevelOffsetChanged;

    public SunLightController(Map map, Environment environment, TimeController timer)
    {

        if (map == null)
        {
            throw new ArgumentNullException("map");
        }
        if (environment == null)
        {
            throw new ArgumentNullException("environment");
        }
        if (timer == null)
        {
            throw new ArgumentNullException("timer");
        }

        _map = map;
        _environment = environment;
        _timer = timer;

        _currentLightLevelOffset = 0;
    }

    public void SubscribeForTicks()
    {
        if (_timer != null)
        {
            _timer.Tick += OnTick;
        }
    }

    private void OnCurrentLightLevelOffsetChanged(int value)
    {
        if (CurrentLightLevelOffsetChanged != null)
            CurrentLightLevelOffsetChanged(value);
    }

    private void SetCurrentLightLevelOffset(int value)
    {
        if (CurrentLightLevelOffset == value)
            return;
    }

    /// <summary>
    /// Marks every chunklet of every non-null chunk for relighting, except chunklets that are
    /// building or have an empty mesh.
    /// </summary>
    public void UpdateMap()
    {
        var chunks = _map.Chunks;
        var length = chunks.GetLength(0);
        var height = chunks.GetLength(1);

        for (var xChunk = 0; xChunk < length; xChunk++)
        {
            for (var zChunk = 0; zChunk < height; ++zChunk)
            {
                var chunk = chunks[xChunk, zChunk];
                if (chunk == null)
                    continue;
                for (var i = 0; i < chunk.Chunklets.Length; i++)
                {
                    var cr = chunk.Chunklets[i];
                    if (!cr.IsBuilding && !cr.IsMeshEmpty)
                        cr.SetLightDirty();
                }
            }
        }
    }

    private void OnTick()
    {
        var desiredLightOffset = GetLightOffset();
        if (_currentLightLevelOffset != desiredLightOffset)
            UpdateLighting(desiredLightOffset);
    }

    /// <summary>
    /// Branches are tested in this order, and a time matching none of them gives 0. Integer
    /// division truncates toward zero: at sunset DayTicks 11800 and 11900 give 0 and 14000 gives
    /// −11; at sunrise 22000 gives −11 and 24200 gives 0.
    /// </summary>
    private int GetLightOffset()
    {
        var desiredLightOffset = 0;

        if (TimeController.IsDay())
            desiredLightOffset = 0;
        else if (TimeController.IsSunSet())
            desiredLightOffset = ((11800 - _timer.DayTicks) / 200);
        else if (TimeController.IsNight())
            desiredLightOffset = -11;
        else if (TimeController.IsSunRise())
            desiredLightOffset = -11 + (_timer.DayTicks - 22000) / 200;

        return desiredLightOffset;
    }

    private void UpdateLighting(int lightOffset)
    {
        // Stored before the event is raised, so handlers that read CurrentLightLevelOffset see the
        // new value.
        _currentLightLevelOffset = lightOffset;
        OnCurrentLightLevelOffsetChanged(lightOffset);
        UpdateMap();

        LightComputer.SetUnknownLightIntensity(lightOffset);
        var svetloe = LightComputer.GetLightIntensity(lightOffset);
        _environment.Light = svetloe;
    }
}
