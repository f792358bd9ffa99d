/*
 * Emits block-crush particles and plays hit sounds while the player digs. PlayerInput events store
 * the current dig ray in _lastHitRay. Each ItemGO.HitTargetBlock event raycasts that ray against
 * the map, plays the struck block's hit sound, and emits three small particles from BlockHit.
 * ShowCrashParticles instead emits seven larger particles from this object's own particle system,
 * using either the blocks or the items texture. Awake sets the static Instance and throws on a
 * second copy; Start needs PlayerInput.Instance to exist.
 */
using UnityEngine;

/// <summary>
/// Среда, генерирует частицы раскола блока.
/// </summary>
public class BlockCrushParticles : MonoBehaviour
{
    #region Constants and Fields

    /// <summary>
    /// Texture scale per axis: SmallParticle for the dig-hit particles on BlockHit, LargeParticle
    /// for ShowCrashParticles.
    /// </summary>
    private const float SmallParticle = 0.0125f;

    private const float LargeParticle = 0.0225f;

    public GameObject BlockHit;

    /// <summary>
    /// Текстура блоков.
    /// </summary>
    public Texture BlocksTexture;

    /// <summary>
    /// Текстуры предметов.
    /// </summary>
    public Texture ItemsTexture;

    #endregion

    #region Public Properties

    public static BlockCrushParticles Instance { get; set; }

    #endregion

    #region Properties

    private Material ParticlesMaterial
    {
        get
        {
            // Read once from Instance's renderer. Because this is the shared material, changing
            // its texture or offset changes every renderer that uses it.
            if (_material == null)
            {
                _material = Instance.gameObject.GetComponent<Renderer>().sharedMaterial;
            }

            return _material;
        }
    }

    #endregion

    #region Static Fields

    /// <summary>
    ///  	 Экземпляр класса <see cref="System.Random" />.
    /// </summary>
    private static readonly System.Random Rnd = new System.Random();

    #endregion

    #region Fields

    private Map _map;

    private Ray? _lastHitRay;

    /// <summary>
    /// Материал.
    /// </summary>
    private Material _material;

    #endregion

    #region Methods

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            throw new System.InvalidOperationException("Duplicate BlockData Crush Particles");
        }

        _map = (Map) FindObjectOfType(typeof(Map));
        ItemGO.HitTargetBlock += ItemOnHitTargetBlock;
    }

    private void OnDestroy()
    {
        ItemGO.HitTargetBlock -= ItemOnHitTargetBlock;
        if (Instance == this)
            Instance = null;
    }

    private void Start()
    {
        PlayerInput.Instance.DigStart += UserInputOnDigStart;
        PlayerInput.Instance.DigStop += UserInputOnDigStop;
        PlayerInput.Instance.Select += UserInputOnDig;
    }

    private void ItemOnHitTargetBlock()
    {
        // Does nothing when no dig ray is stored or when Player.Instance.ReadyToEat is true.
        if (_lastHitRay.HasValue && !Player.Instance.ReadyToEat)
        {
            // The two raycasts differ only in the boolean. This one gives the block whose sound
            // and texture are used and where the particles appear. The second gives the cell whose
            // light tints them.
            var hit = RayBoxCollision.Raycast(_map, true, _lastHitRay.Value);
            if (!hit.HasValue)
            {
                return;
            }

            var hitPosition = hit.Value;
            var blockData = _map.GetBlockData(hitPosition.x, hitPosition.y, hitPosition.z);
            if (!blockData.IsEmpty)
            {
                Audio.PlayHit(blockData.Id);
            }

            if (!blockData.IsEmpty)
            {
                var hit2 = RayBoxCollision.Raycast(_map, false, _lastHitRay.Value);
                if (!hit2.HasValue)
                {
                    return;
                }

                var hitPosition2 = hit2.Value;
                var blockData2 = _map.GetBlockData(hitPosition2.x, hitPosition2.y, hitPosition2.z);
                // Sky light plus the sun offset is floored at 0, and the larger of that and block
                // light indexes LightCoef. Example: sky 14, offset -5 and block 3 give max(9, 3) =
                // 9, so LightCoef[9] is used.
                var particlesLight = LightComputer.LightCoef[Mathf.Max(Mathf.Max(0, blockData2.SkyLight + SunLightController.CurrentLightLevelOffset),
                    blockData2.BlockLight)];
                var result = BlockHit.GetComponent<Renderer>().material;
                result.mainTextureOffset = GetCrashParticleFace(blockData.Block, blockData.Data);
                result.mainTextureScale = new Vector2(SmallParticle, SmallParticle);
                BlockHit.transform.LookAt(Camera.main.transform);
                BlockHit.transform.position = Vector3i.Map2UnityPosition(hit.Value);
                var particle = BlockHit.GetComponent<ParticleSystem>();
                particle.startColor = new Color(particlesLight, particlesLight, particlesLight);
                particle.Emit(3);
            }
        }
    }

    private void UserInputOnDigStop(Ray? ray)
    {
        _lastHitRay = null;
        // This stops this object's own particle system, not BlockHit's.
        particleSystem.Stop();
    }

    private void UserInputOnDigStart(Ray worldRay)
    {
        _lastHitRay = worldRay;
    }

    private void UserInputOnDig(bool state, Ray worldRay)
    {
        // A false state leaves the previously stored ray in place.
        if (state)
        {
            _lastHitRay = worldRay;
        }
    }

    #endregion

    public virtual void ShowCrashParticles(Vector3i pos, BlockData targetBlockData, float particlesLight)
    {
        if (targetBlockData.Block == null)
        {
            return;
        }

        // Sets the atlas that the face offset refers to before the offset is applied; the item
        // overload sets ItemsTexture instead.
        ParticlesMaterial.mainTexture = BlocksTexture;
        ShowCrashParticles(pos, GetCrashParticleFace(targetBlockData.Block, targetBlockData.Data), particlesLight);
    }

    public virtual void ShowCrashParticles(Vector3i pos, Item target, float particlesLight)
    {
        if (target == null)
        {
            return;
        }

        ParticlesMaterial.mainTexture = ItemsTexture;
        ShowCrashParticles(pos, GetCrashParticleFace(target), particlesLight);
    }

    protected virtual void ShowCrashParticles(Vector3i pos, Vector2 face, float particlesLight)
    {
        ParticlesMaterial.mainTextureOffset = face;
        ParticlesMaterial.mainTextureScale = new Vector2(LargeParticle, LargeParticle);
        var particle = Instance.gameObject.GetComponent<ParticleSystem>();
        particle.startColor = new Color(particlesLight, particlesLight, particlesLight);
        // Clears particles still alive from an earlier call, so that each call shows only its own
        // seven.
        particle.Clear();
        Instance.gameObject.gameObject.transform.position = Vector3i.Map2UnityPosition(pos);
        particle.Emit(7);
    }

    private static Vector2 GetCrashParticleFace(Block target, byte metaData = 0)
    {
        // Random jitter: NextDouble / 10 - 0.03, clamped to 0..0.04. A draw of 0.5 gives 0.02, and
        // any draw below 0.3 gives 0. The same value is added to both axes, which shifts the
        // sampled patch inside the face.
        var num = Mathf.Clamp((float)Rnd.NextDouble() / 10f - 0.03f, 0f, 0.04f);
        // Beds sample their top face. Id 31 and cross blocks sample the left face with a fixed
        // offset instead of the random one. Every other block uses the left face with jitter.
        if (target is BedBlock)
        {
            return new Vector2(target.GetPreviewFace(CubeFace.Top, metaData).x + num,
                target.GetPreviewFace(CubeFace.Top, metaData).y + num);
        }
        else if (target.Id == 31)
        {
            return new Vector2(target.GetPreviewFace(CubeFace.Left, metaData).x + 0.025f,
                target.GetPreviewFace(CubeFace.Left, metaData).y + 0.015f);
        }
        else if (target is CrossBlock)
        {
            return new Vector2(target.GetPreviewFace(CubeFace.Left, metaData).x + 0.025f,
                target.GetPreviewFace(CubeFace.Left, metaData).y + 0.025f);
        }
        else
        {
            return new Vector2(target.GetPreviewFace(CubeFace.Left, metaData).x + num,
                target.GetPreviewFace(CubeFace.Left, metaData).y + num);
        }
    }

    private static Vector2 GetCrashParticleFace(Item item)
    {
        // Uses the same jitter as the block overload, applied to the item's left preview face.
        var num = Mathf.Clamp((float)Rnd.NextDouble() / 10f - 0.03f, 0f, 0.04f);
        return new Vector2(item.GetPreviewFace(CubeFace.Left).x + num,
            item.GetPreviewFace(CubeFace.Left).y + num);
    }
}
