/*
 * Caps friendly and hostile mob numbers by the chosen view distance and tracks how many are alive.
 * The constructor sets both caps. ForceSpawnMob spawns a mob, raises its type's count and hooks
 * the mob's destroyed event to lower it again. CanInstantiateMob compares a type's count with its
 * cap. Counts and caps are static, so all instances share them, and each new instance replaces the
 * caps.
 */
using System;
using System.Linq;
using UnityEngine;

public class MobGenerator : IDisposable
{
    private const int _minMobGenerationDistanceSqr = 16 * 16;

    private static int _creatureMaxCount;
    private static int _monsterMaxCount;

    private Map _map;

    private static int _creaturesCount = 0;
    private static int _monstersCount = 0;

    private static int _mobIndex = 0;
    public MobGenerator()
    {
        _map = NGUITools.FindActive<Map>().Single();
        // Each radius setting has its own multiplier; any other value uses 1.
        float mul = OptionsStorage.ChunkletLookRadius == ChunkLoadingRadius.Wide ? 1.25f :
                    OptionsStorage.ChunkletLookRadius == ChunkLoadingRadius.Normal ? 1.5f :
                    OptionsStorage.ChunkletLookRadius ==  ChunkLoadingRadius.Closed? 2.0f : 1.0f;
        // (r+1)*2+1 is the side of the loaded square for enum value r; it is squared and divided
        // by 256. For r = 2: 49/256 ≈ 0.19, so with multiplier 1.5 the caps are about 5.7
        // creatures and 20.1 monsters before RoundToInt.
        float square =  Mathf.Pow((float)(((((int)OptionsStorage.ChunkletLookRadius +1)  * 2) + 1)), 2) / _minMobGenerationDistanceSqr;
        _creatureMaxCount = Vector3i.RoundToInt(20 * square * mul); 
        _monsterMaxCount = Vector3i.RoundToInt(70 * square * mul); 

        Logger.LogWarning(new[] { "Chunk Load: " + OptionsStorage.ChunkletLookRadius });
        Logger.LogWarning(new[] { " Friendly Max: " + _creatureMaxCount });
        Logger.LogWarning(new[] { "_aggressiveMaxCount: " + _monsterMaxCount });
    }

    public void Dispose()
    {
    }

    private static int GetMobCountOnMap(CreatureType type)
    {
        return type == CreatureType.Monster ? _monstersCount : _creaturesCount;
    }

    private static int GetMaxMobCountOnMap(CreatureType type)
    {
        switch (type)
        {
            case CreatureType.Monster:
                return _monsterMaxCount;
            case CreatureType.Creature:
                return _creatureMaxCount;
            default:
                // Other types get a cap of 0, and GetMobCountOnMap gives them the creature count,
                // so CanInstantiateMob refuses them.
                return 0;
        }
    }

    private static int GetAvailableGenerationAmount(CreatureType type)
    {
        int curAmountInRangeOfPlayer = GetMobCountOnMap(type);
        int maximumAmountInRangeOfPlayer = GetMaxMobCountOnMap(type);
        return maximumAmountInRangeOfPlayer - curAmountInRangeOfPlayer;
    }

    private int GetSpawnHeight(Chunk c, System.Random rnd, int x, int z)
    {
        int height = c.HeightMap[x][z];
        // Two times in three the surface height is used. Otherwise the column is scanned up from y
        // = 1 for the first spot with two empty blocks stacked. If none is found, the surface
        // height stays.
        if (rnd.Next(0, 3) != 0) return height;
        try
        {
            for (var y = 1; y < height; y++)
            {
                if (_map.GetBlock(x, y, z) == null && _map.GetBlock(x, y + 1, z) == null)
                {
                    height = y;
                    break;
                }
            }
        }
        catch (InvalidOperationException e)
        {
            // A failing block lookup is logged and the surface height is used.
            Logger.Log(e);
            return height;
        }
        
        return height;
    }

    /// <summary>
    /// Types other than Creature and Monster leave both counts unchanged.
    /// </summary>
    public static void IncrementMobsCount(CreatureType type)
    {
        switch (type)
        {
            case CreatureType.Creature: _creaturesCount++;
                break;
            case CreatureType.Monster: _monstersCount++;
                break;
        }
    }

    public static void DecrementMobsCount(CreatureType type)
    {
        switch (type)
        {
            case CreatureType.Creature: _creaturesCount--;
                break;
            case CreatureType.Monster: _monstersCount--;
                break;
        }
    }

    public static Mob ForceSpawnMob(Mob mob, Vector3 position)
    {
        var current = mob;
        if (current == null)
        {
            return null;
        }

        var newEntity = EntityList.Instantiate(mob, position);
        Vector3i mapPos = Vector3i.Unity2MapPosition(position);
        // The count rises here and falls through the MobDestroyed handler hooked below, so only
        // living mobs stay counted.
        IncrementMobsCount(current.CreatureType);
        var map = NGUITools.FindActive<Map>().First();

        // The position is rounded to a map cell and back, so the mob sits at that cell's Unity
        // position inside the chunk holding it.
        newEntity.SetPosition(map.GetChunk(Chunk.ToChunkPosition(mapPos)), Vector3i.Map2UnityPosition(mapPos));
        newEntity.MobDestroyed += DecrementMobsCount;
        return newEntity;
    }

    public static bool CanInstantiateMob(string id)
    {
        // The dictionary is rebuilt on every call, and ToDictionary throws if two entities share
        // an Id.
        var catalog = EntityList.Instance.AllEntities.Where(x => x != null).ToDictionary(x => x.Id, x => x);

        // Unknown ids and entities that are not a Mob are never limited.
        if (!catalog.ContainsKey(id))return true;
        var type = catalog[id] as Mob;
        if (type == null) return true;

        return GetAvailableGenerationAmount(type.CreatureType) > 0;
    }
}
