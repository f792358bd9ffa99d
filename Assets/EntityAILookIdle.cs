/*
 * Now and then plays the idle sound and a random idle animation. The task lasts as long as the
 * animation: a coroutine waits for the length that Model.Play returns, then clears the flag that
 * ContinueExecuting reports.
 */
using System.Collections;
using Assets.Scripts.Tools;
using UnityEngine;

public class EntityAiLookIdle : EntityAIBase
{
    readonly LivingEntity _idleEntity;
    float _lookX;
    float _lookZ;
    bool _playAnimation;

    public EntityAiLookIdle(LivingEntity livingEntity)
    {
      _idleEntity = livingEntity;
      MutexBits = 3;
    }

    public override bool ShouldExecute()
    {
      // About a 2% chance on each check.
      return Random.Range(0.0f, 1.0f) < 0.02f;
    }

    public override bool ContinueExecuting()
    {
      return _playAnimation;
    }

    public override void StartExecuting()
    {
      Logger.Log(Logger.LogComponents.AI, "Start idle ai task: " + _idleEntity.name);
      _idleEntity.PlayIdleSound();
      if (!_playAnimation)
      {

        _playAnimation = true;
        _idleEntity.StartCoroutine(PlayIdleAnimation());
      }
    }

    IEnumerator PlayIdleAnimation()
    {
      yield return new WaitForSeconds(
        _idleEntity.Model.Play(_idleEntity.IdleAnimations.GetRandomItem().GetAnimation()));
      _playAnimation = false;
    }

}
