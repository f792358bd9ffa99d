/*
 * Scene singleton holding entity prefabs assigned in the inspector and creating instances of them
 * by id. Awake registers Instance and builds AllEntities (the mob prefabs, then the droppable
 * item, egg and pumpkin-head head) along with a dictionary keyed by Id over the non-null prefabs.
 * Instantiate(string, …) looks an id up there, clones the prefab and places it in a chunk through
 * SetPosition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Tools;
using UnityEngine;
using Object = UnityEngine.Object;

public class EntityList : MonoBehaviour
{
    /// <summary>
    /// Inspector slots, one per mob prefab.
    /// </summary>
    [Serializable]
    public class MobPrefabsContainer
    {
        public Mob Calf;
        public Mob Cat;
        public Mob Chick;
        public Mob Chicken;
        public Mob Cow;
        public Mob Dog;
        public Mob Foal;
        public Mob Horse;
        public Mob Lamb;
        public Mob Pig;
        public Mob Piglet;
        public Mob PumpkinHead;
        public Mob Sheep;
        public Mob Spider;
        public Mob Turkey;
        public Mob Wolf;
        public Mob Zombie;
    }

    public MobPrefabsContainer MobPrefabs;
    public DroppableItem DroppableItem;
    public EggEntity EggEntity;
    public PumpkinHeadHead PumpkinHeadHead;
    /// <summary>
    /// These two are not added to AllEntities, so they cannot be created by id.
    /// </summary>
    public MobSpawnerEntity MobSpawnerEntity;
    public SoulFx SoulFx;

    /// <summary>
    /// Built in PrepareEntityList, keyed by Entity.Id.
    /// </summary>
    private Dictionary<string, Entity> _entities;

    private readonly Dictionary<Type, Assets.Scripts.Tools.Tuple<Vector3, Bounds>> _entityBoundsCache = new Dictionary<Type, Assets.Scripts.Tools.Tuple<Vector3, Bounds>>();


    public static EntityList Instance { get; private set; }
    private List<Entity> _mobs = new List<Entity>();

    public List<Entity> Mobs
    {
        get { return _mobs; }
        private set { _mobs = value; }
    }

    private List<Entity> _allEntities = new List<Entity>();

    public List<Entity> AllEntities
    {
        get { return _allEntities; }
    }

    public Bounds GetBounds(Entity entity, Vector3 position)
    {
        Assets.Scripts.Tools.Tuple<Vector3, Bounds> originalCenterBpunds;
        // Throws ArgumentOutOfRangeException when the entity's type has no cached entry.
        if (!_entityBoundsCache.TryGetValue(entity.GetType(), out originalCenterBpunds))
        {
            throw new ArgumentOutOfRangeException("entity", "Unknown entity prefab");
        }
        // Keeps the cached size and moves the cached centre by position minus the stored origin:
        // centre (0,1,0), origin (0,0,0) and position (5,0,5) give (5,1,5).
        return new Bounds(originalCenterBpunds.Second.center + position - originalCenterBpunds.First, originalCenterBpunds.Second.size);
    }

    private void PrepareEntityList()
    {
        // This order is the search order of GetMobPrefabById, where the first match wins.
        Mobs.AddRange(new Entity[]
        {
            MobPrefabs.Turkey,
            MobPrefabs.Cat,
            MobPrefabs.Dog,
            MobPrefabs.Cow,
            MobPrefabs.Calf,
            MobPrefabs.Sheep,
            MobPrefabs.Lamb,
            MobPrefabs.Pig,
            MobPrefabs.Piglet,
            MobPrefabs.Horse,
            MobPrefabs.Foal,
            MobPrefabs.Zombie,
            MobPrefabs.PumpkinHead,
            MobPrefabs.Wolf,
            MobPrefabs.Spider,
            MobPrefabs.Chicken,
            MobPrefabs.Chick,
        });
        AllEntities.AddRange(Mobs);
        AllEntities.Add(DroppableItem);
        AllEntities.Add(EggEntity);
        AllEntities.Add(PumpkinHeadHead);
        // Null slots are skipped; ToDictionary throws ArgumentException if two prefabs share an
        // Id.
        _entities = AllEntities.Where(x => x != null).ToDictionary(x => x.Id);
    }

    /// <summary>
    /// Linear scan over Mobs; returns null for an unknown id.
    /// </summary>
    public Mob GetMobPrefabById(string id)
    {
        for (var i = 0; i < Mobs.Count; i++)
        {
            var entity = Mobs[i] as Mob;
            if (entity != null && entity.Id == id)
            {
                return entity;
            }
        }
        return null;
    }

    private void Awake()
    {
        // A second EntityList in the scene throws.
        if (Instance != null)
        {
            throw new InvalidOperationException("Duplicate EntityList object!");
        }
        Instance = this;
        PrepareEntityList();
        foreach (var entity in AllEntities)
        {
            if (entity != null)
            {
            }
            else
            {
                Logger.LogError("Some entity is null in EntityList resource! - If running from test it's OK!");
            }
        }
    }

    /// <summary>
    /// Clones with identity rotation but does not call SetPosition; the string overload does that
    /// afterwards.
    /// </summary>
    public static T Instantiate<T>(T entityPrefab, Vector3 position) where T : Entity
    {
        var entity = (T)Instantiate(entityPrefab, position, Quaternion.identity);
        return entity;
    }

    public Entity Instantiate(string id, Vector3 pos, Chunk chunk)
    {
        // Unknown ids throw; chunk must not be null, since SetPosition rejects null.
        if (!_entities.ContainsKey(id))
        {
            throw new InvalidOperationException("Unknown entity id: " + id);
        }
        var item = _entities[id];
        var entity = Instantiate(item, pos);
        entity.SetPosition(chunk, pos);
        return entity;
    }
}
