/*
 * Shows a coloured particle trail around the player while a potion is active. Start subscribes to
 * the player's add and remove potion events. Adding a potion sets the colour and starts a single
 * emission coroutine. Removing one turns emission off and ends the coroutine's loop.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = System.Random;

public class PotionEffectParticles : MonoBehaviour
{
    public static PotionEffectParticles Instance { get; private set; }



    private static readonly Random Rnd = new Random();


    private Color _currentEffectColor;
    private void Awake()
    {
        if (Instance == null)
            Instance = this;
        else
            throw new InvalidOperationException("Duplicate PotionEffectParticles");
    }

    private void Start()
    {
        ParticleSystem particle = gameObject.GetComponent<ParticleSystem>();
        // Emission stays off until a potion starts the coroutine.
        particle.enableEmission = false;

        Player.Instance.NotifyRemovePotionEffect += DisablePotionEffect;
        Player.Instance.NotifyAddPotionEffect += EnablePotionEffect;
    }

    private void OnDestroy()
    {

        if (Instance == this)
            Instance = null;
    }

    private bool _canBeStartedNewParticle = true;

    private Coroutine _particleCoroutine;

    public void EnablePotionEffect(Potion potion)
    {
        // The colour is read on every loop pass, so a new potion recolours a running coroutine
        // instead of starting another.
        if (_currentEffectColor != potion.Color)
        {
            _currentEffectColor = potion.Color;
        }

        if (!_canBeStartedNewParticle)
            return;

        _canBeStartedNewParticle = false;
        _particleCoroutine = StartCoroutine(ShowPotionParticles());
    }

    public void DisablePotionEffect()
    {
        if (_particleCoroutine != null)
        {
            StopCoroutine(_particleCoroutine);
            _particleCoroutine = null;
        }
        ResetStartParticle();
    }

    public IEnumerator ShowPotionParticles()
    {
        while (!_canBeStartedNewParticle)
        {
            // Light divided by 15 scales the colour: light 15 gives the full potion colour, light
            // 6 gives 40% of each channel.
            float particlesLight = Player.Instance.Model.GetLight() / 15f;
            ParticleSystem particle = Instance.gameObject.GetComponent<ParticleSystem>();
            particle.enableEmission = true;
            particle.startColor = new Color(particlesLight * _currentEffectColor.r, particlesLight * _currentEffectColor.g, particlesLight * _currentEffectColor.b);
            particle.Emit(1);
            yield return new WaitForSeconds(0.2f);
            particle.Emit(1);
            yield return new WaitForSeconds(0.2f);
            particle.Emit(1);
            yield return new WaitForSeconds(0.2f);
            particle.Emit(1);
            // Each pass emits four particles 0.2 s apart, then waits 0 to 2 s; the loop ends once
            // ResetStartParticle sets the flag.
            yield return new WaitForSeconds((float) (Rnd.NextDouble() * 2));
        }
    }

    private void ResetStartParticle()
    {
        _canBeStartedNewParticle = true;

        ParticleSystem particle = Instance.gameObject.GetComponent<ParticleSystem>();
        particle.enableEmission = false;
    }
}
