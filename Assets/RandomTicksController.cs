/*
 * Subscribes to TimeController, and on each tick it receives gives every non-null, non-disposed
 * chunk of the map a 30% chance to run its own UpdateTick.
 */
using System;
using UnityEngine;

public class RandomTicksController
{
    private readonly Map _map;
    /// <summary>
    /// Qualified because both System and UnityEngine define Random.
    /// </summary>
    private readonly System.Random _rnd = new System.Random();

    public RandomTicksController(Map map)
    {
        _map = map;
    }
    public void SubscribeEvent()
    {
        TimeController.Instance.SubscribeToTicksCustom(UpdateTick, 5);
    }

    public void UnSubscribeEvent()
    {
        TimeController.Instance.UnsubscribeFromTicksCustom(UpdateTick, 5);
    }

    public void UpdateTick()
    {
        var chunks = _map.Chunks;
        var xCount = chunks.GetLength(0);
        var zCount = chunks.GetLength(1);
        for (var x = 0; x < xCount; ++x)
            for (var z = 0; z < zCount; ++z)
            {
                var chunk = chunks[x, z];

                // The random draw comes before the null check, so one number is used per grid cell
                // even where the chunk is missing.
                if (_rnd.NextDouble() < 0.3f && chunk != null && !chunk.IsDisposed)
                    chunk.UpdateTick();
            }
    }
}
