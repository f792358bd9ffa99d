/*
 * Now and then makes a creature stop and play an eating animation sequence. At the step named
 * EatEnd it changes the block it stands in or on and grants a bonus. The sequence runs as a
 * coroutine on the entity. A flag shared with ContinueExecuting and ResetTask keeps a single
 * sequence running and lets the task end it between steps.
 */
using System.Collections;
using Assets.Scripts.Tools;
using UnityEngine;

public class EntityAiEatGrass : EntityAIBase
{
    readonly LivingEntity _entity;
    bool _eatAnimationPlaying;
    Coroutine _eatCoroutine;

    public EntityAiEatGrass(LivingEntity livingEntity)
    {
      _entity = livingEntity;
      MutexBits = 7;
    }

    public override bool ShouldExecute()
    {
      // Children pass this roll about one time in 50, adults one in 500.
      if (Random.Range(0, _entity.IsChild ? 50 : 500) != 0)
      {
        return false;
      }
      BlockData blockData = MapInstance.GetBlockData(Vector3i.Unity2MapPosition(_entity.Position));
      BlockData blockDataUnder = MapInstance.GetBlockData(Vector3i.Unity2MapPosition(_entity.Position) + Vector3i.Down);
      // Starts only over a block with id 31 at the feet or a block with id 2 beneath them.
      return blockData.Id == 31 || blockDataUnder.Id == 2;
    }

    public override bool ContinueExecuting()
    {
      { return _eatAnimationPlaying && _entity.PathNavigate.NoPath(); }
    }

    public override void StartExecuting()
    {
      Logger.Log(Logger.LogComponents.AI, "start ai grass task : " + _entity.name);
      _entity.PathNavigate.ClearPathEntity();
      if (!_eatAnimationPlaying)
      {
        _eatCoroutine = _entity.StartCoroutine(PlayEatAnimations());
      }
    }

    public override void ResetTask()
    {
      Logger.Log(Logger.LogComponents.AI, "stop ai grass task : " + _entity.name);

      if (_eatCoroutine != null)
      {
        _entity.StopCoroutine(_eatCoroutine);
        _eatCoroutine = null;
      }
      _eatAnimationPlaying = false;
      _entity.Model.Stop();
    }

    IEnumerator PlayEatAnimations()
    {
      _eatAnimationPlaying = true;
      var eatAnims = _entity.EatAnimation.GetAnimation();
      foreach (string eatAnim in eatAnims)
      {
        // The block change happens before the EatEnd animation plays, and the ids are checked
        // again because the blocks may have changed during earlier steps.
        if (eatAnim.Equals("EatEnd"))
        {
          if (MapInstance.GetBlockData(_entity.Position3i).Id == 31)
          {
            MapInstance.RemoveBlock(_entity.Position3i);
            _entity.EatGrassBonus();

          }
          else if (MapInstance.GetBlockData(_entity.Position3i + Vector3i.Down).Id == 2)
          {
            MapInstance.SetBlockAndRecompute(
              new BlockData((byte) 3, 0, 1, 1), _entity.Position3i + Vector3i.Down);
            _entity.EatGrassBonus();
          }
        }
        // Waits for the length that Model.Play returns, then stops early once the task has been
        // reset or the entity has a path.
        yield return new WaitForSeconds(_entity.Model.Play(eatAnim));
        if (!ContinueExecuting())
        {
          break;
        }
      }
      _eatAnimationPlaying = false;
    }


}
