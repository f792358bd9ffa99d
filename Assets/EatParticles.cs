/*
 * A singleton listens to ItemGO.Eat and shows crumbs textured from the held item. Each accepted
 * eat event starts a coroutine that emits four particles 0.2 s apart, tinted by the player model's
 * light level, and then blocks new bursts for 1.2 s. Awake registers the instance and subscribes
 * to the event; OnDestroy undoes both.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Еда, генерирует частицы.
/// </summary>
public class EatParticles : MonoBehaviour
{
    #region Singleton

    public static EatParticles Instance { get; private set; }

    #endregion

    #region Constants and Fields

    /// <summary>
    /// Texture scale of one particle: a 0.0225-wide square of the atlas.
    /// </summary>
    private const float LargeParticle = 0.0225f;

    /// <summary>
    /// Cooldown gate, cleared when a burst starts and set again by ResetStartParticle.
    /// </summary>
    private bool _canBeStartedNewParticle = true;

    #endregion

    #region Static Fields

    /// <summary>
    ///  	 Экземпляр класса <see cref="System.Random" />.
    /// </summary>
    private static readonly System.Random Rnd = new System.Random();

    #endregion

    #region Methods

    /// <summary>
    /// Инициализация.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // A second instance throws, which leaves the first one as Instance.
            throw new System.InvalidOperationException("Duplicate Eat Particles");
        }

        ItemGO.Eat += ItemOnEat;
    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
        ItemGO.Eat -= ItemOnEat;
    }

    private void ItemOnEat()
    {
        if (!_canBeStartedNewParticle)
        {
            return;
        }
        // Light divided by 15 gives the grey tint, so light 15 is full white and light 6 is 0.4.
        StartCoroutine(ShowEatParticles(Player.Instance.Model.GetLight() / 15f));
        _canBeStartedNewParticle = false;
        // ResetStartParticle runs after 1.2 s; it reopens the gate and also turns emission off.
        this.DelayedStart(ResetStartParticle, 1.2f);
    }


    public IEnumerator ShowEatParticles(float particlesLight)
    {
        if (Player.Instance.Inventory.CurrentItem == null)
        {
            yield break;
        }

        // The shared renderer material is pointed at the held item's left preview face, so every
        // particle shows that texture.
        var result = Instance.gameObject.GetComponent<Renderer>().material;
        result.mainTextureOffset = GetCrashParticleFace(ItemSet.Instance[Player.Instance.Inventory.CurrentItem.ItemId]);
        result.mainTextureScale = new Vector2(LargeParticle, LargeParticle);
        var particle = Instance.gameObject.GetComponent<ParticleSystem>();
        particle.startColor = new Color(particlesLight, particlesLight, particlesLight);
        particle.Emit(1);
        yield return new WaitForSeconds(0.2f);
        particle.Emit(1);
        yield return new WaitForSeconds(0.2f);
        particle.Emit(1);
        yield return new WaitForSeconds(0.2f);
        particle.Emit(1);
    }

    private void ResetStartParticle()
    {
        _canBeStartedNewParticle = true;

        var particle = Instance.gameObject.GetComponent<ParticleSystem>();
        particle.enableEmission = false;
    }

    #endregion

    private static Vector2 GetCrashParticleFace(Item item)
    {
        // NextDouble()/10-0.03 lies in [-0.03, 0.07) and is clamped to [0, 0.04]. The same offset
        // is added to x and y, so it picks a random square along the face's diagonal, and about
        // 30% of draws give 0.
        var num = Mathf.Clamp((float)Rnd.NextDouble() / 10f - 0.03f, 0f, 0.04f);
        return new Vector2(item.GetPreviewFace(CubeFace.Left).x + num,
            item.GetPreviewFace(CubeFace.Left).y + num);
    }
}
