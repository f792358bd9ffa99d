/*
 * Keeps flame effects running near the player and reuses finished ones. Every fifth tick
 * UpdateTick has the 3×3 chunks around the player's chunk emit for nearby blocks, which calls back
 * into GenerateParticle with a position. Every twentieth tick it sweeps the active effects and
 * pushes finished ones onto a per-type stack for reuse. Active effects are keyed by block
 * position, so a block holds at most one effect at a time. Awake must run first, as it sets the
 * single instance and creates the stacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;

public class ParticleGenerator : MonoBehaviour
{
    public static ParticleGenerator Instance { get; private set; }

    private const int ShowParticleRadius = 1;

    private readonly Dictionary<Vector3i, ParticleType> _particles = new Dictionary<Vector3i, ParticleType>();
    /// <summary>
    /// Reused for every lookup in GenerateParticle so no new vector is made per call; it converts
    /// to the Vector3i key.
    /// </summary>
    private Vector3 _particlePosition = new Vector3();


    private Map _map;

    public ParticleType TorchParticle;
    public ParticleType FurnaceParticle;

    private GameObject _particlesContainer;

    /// <summary>
    /// Inactive effects waiting for reuse, one stack per effect type; only the types of the two
    /// prefabs get a stack.
    /// </summary>
    private readonly Dictionary<ParticleType.EnumParticleType, Stack<ParticleType>> _cacheParticles = new Dictionary<ParticleType.EnumParticleType, Stack<ParticleType>>();

    private readonly Random _rnd = new Random();
    private Vector2i _newChunkPos = new Vector2i();

    private void Awake()
    {
        if (Instance == null)
            Instance = this;
        else
            throw new InvalidOperationException("Duplicate ParticleGenerator");


        if (_particlesContainer == null)
        {
            _particlesContainer = new GameObject("ParticlesContainer");
        }

        _map = FindObjectOfType(typeof(Map)) as Map;

        // The ContainsKey checks let both prefabs share one type without Add throwing on a
        // duplicate key.
        if (!_cacheParticles.ContainsKey(TorchParticle.Type))
            _cacheParticles.Add(TorchParticle.Type, new Stack<ParticleType>());

        if (!_cacheParticles.ContainsKey(FurnaceParticle.Type))
            _cacheParticles.Add(FurnaceParticle.Type, new Stack<ParticleType>());
    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    private void Start()
    {

    }

    public void UpdateTick()
    {
        // On ticks 20, 40 and so on both branches run, emission first and then the sweep.
        if (TimeController.Instance.Ticks % 5 == 0)
        {
            Vector2i playerChunkPosition = Player.Instance.Chunk.Position;
            Vector3i playerBlockPosition = Player.Instance.Position3i;

            for (int x = -ShowParticleRadius; x <= ShowParticleRadius; x++)
            {
                for (int z = -ShowParticleRadius; z <= ShowParticleRadius; z++)
                {
                    _newChunkPos.Set(playerChunkPosition.X + x, playerChunkPosition.Z + z);
                    _map.GetChunk(_newChunkPos).GenerateParticles(playerBlockPosition);
                }
            }
        }

        if (TimeController.Instance.Ticks % 20 == 0)
            CheckParticleForRemove();
    }

    private void CheckParticleForRemove()
    {
        foreach (KeyValuePair<Vector3i, ParticleType> k in _particles)
        {
            bool check = true;
            for (int i = 0; i < k.Value.ParticleSystems.Length; i++)
            {
                ParticleSystem particleSystem = k.Value.ParticleSystems[i];
                if (particleSystem.IsAlive())
                {
                    check = false;
                    break;
                }
            }

            if (check)
                RemoveParticle(k.Key);
        }
    }


    public void GenerateParticle(ParticleType particleType, Map map, Vector3 position, float rotation = 0)
    {
        _particlePosition.Set(position.x, position.y, position.z);

        ParticleType particle;
        // TryGetValue leaves particle null when no effect sits at this block, which sends the call
        // to InstantiateParticle.
        _particles.TryGetValue(_particlePosition, out particle);

        if (particle == null)
        {
            particle = InstantiateParticle(particleType, position.x, position.y, position.z, rotation);
        }

        // An effect that is already playing is left alone, so repeated calls in the five-tick
        // cycle do not restart it.
        if (!particle.IsPlaying)
        {
            float delayStart = 0;
            particle.IsPlaying = true;
            ParticleSystem singleParticleSystem = particle.ParticleSystems[0];
            particle.gameObject.SetActive(true);
            // Next(3, 5) excludes its upper bound, so each system emits 3 or 4 particles.
            singleParticleSystem.Emit(_rnd.Next(3, 5));

            for (int i = 1; i < particle.ParticleSystems.Length; i++)
            {
                // Delays add up: random steps of 0.4 and 0.7 start the second system at 0.4 s and
                // the third at 1.1 s.
                delayStart += (float) (_rnd.NextDouble() * 1);
                // Copied into a local on each pass so each delayed lambda captures its own system
                // rather than the loop index.
                ParticleSystem tempSy = particle.ParticleSystems[i];
                this.DelayedStart(() => { tempSy.Emit(_rnd.Next(3, 5)); }, delayStart);
            }
        }
    }

    private ParticleType InstantiateParticle(ParticleType particleType, float x, float y, float z, float rotation = 0)
    {
        Vector3 position = new Vector3(x, y, z);
        Vector3i vectorPosition = position;
        // An old entry at this block is dropped first, otherwise the Add below would throw on a
        // duplicate key.
        if (_particles.ContainsKey(vectorPosition))
        {
            _particles.Remove(vectorPosition);
        }

        ParticleType particle;

        // The indexer throws KeyNotFoundException for a type that Awake did not register.
        if (_cacheParticles[particleType.Type].Count > 0)
        {
            particle = _cacheParticles[particleType.Type].Pop();
        }
        else
        {
            particle = (ParticleType) Instantiate(particleType);
        }

        particle.gameObject.transform.position = position;
        particle.gameObject.transform.rotation = Quaternion.Euler(0, rotation, 0);
        particle.gameObject.transform.parent = _particlesContainer.transform;
        _particles.Add(vectorPosition, particle);

        return particle;
    }


    public void RemoveParticle(Vector3i pos)
    {
        if (!_particles.ContainsKey(pos))
            return;

        ThreadProcessor.AddTask(() =>
        {
            // Checked again inside the task because the key may already be gone by the time the
            // task runs.
            if (!_particles.ContainsKey(pos))
                return;
            ParticleType particle = _particles[pos];
            particle.gameObject.SetActive(false);
            // The effect is deactivated and returned to its type's stack, and IsPlaying is cleared
            // so GenerateParticle restarts it on reuse.
            _cacheParticles[particle.Type].Push(particle);
            _particles.Remove(pos);
            particle.IsPlaying = false;
        }, ThreadProcessor.Priority.MainThread);
    }
}
