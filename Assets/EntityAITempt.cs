/*
 * Draws an entity toward the closest vulnerable player within 10 who holds the breeding food: it
 * looks at them, follows at the given speed and stops closing in inside 2.5 blocks (6.25 squared).
 * While it runs the entity may enter water; ResetTask restores the old setting and pauses retries.
 * MutexBits 3 conflicts with wander (1) and watch-closest (2).
 */
using UnityEngine;

public class EntityAiTempt : EntityAIBase
{
    private readonly Mob _temptedEntity;
    private readonly float _speed;
    private float _x;
    private float _y;
    private float _z;
    private float _rotationPitch;
    private float _rotationYaw;
    private PlayerEntity _temptingPlayer;
    private int _delayTemptCounter;
    private readonly int _breedingFood;
    private readonly bool _scaredByPlayerMovement;
    private bool _avoidsWater;

    public EntityAiTempt(Mob creatureEntity, float speed, int breedingFoodId, bool scaredByPlayer)
    {
        _temptedEntity = creatureEntity;
        _breedingFood = breedingFoodId;
        _speed = speed;
        _scaredByPlayerMovement = scaredByPlayer;
        MutexBits = 3;
    }

    public override bool ShouldExecute()
    {
        // After a reset this counts down 100 ShouldExecute calls, not update ticks, before the
        // player is checked again.
        if (_delayTemptCounter > 0)
        {
            _delayTemptCounter--;
            return false;
        }

        _temptingPlayer = Entity.Map.GetClosestVulnerablePlayerToEntity(_temptedEntity, 10);

        if (_temptingPlayer == null)
            return false;

        var activeItem = _temptingPlayer.Inventory.CurrentItem;
        return activeItem != null && activeItem.ItemId == _breedingFood;
    }

    public override bool ContinueExecuting()
    {
        if (_scaredByPlayerMovement)
        {
            // In scared mode, within 6 blocks (36 squared) the player must stay within 0.1 of the
            // stored spot (0.01 squared) or the task ends; farther away the stored spot just
            // follows the player.
            if (_temptedEntity.GetDistanceSqrToEntity(_temptingPlayer) < 36)
            {
                if (_temptingPlayer.GetDistanceSqr(_x, _y, _z) > 0.01f)
                {
                    return false;
                }
            }
            else
            {
                _x = _temptingPlayer.Position.x;
                _y = _temptingPlayer.Position.y;
                _z = _temptingPlayer.Position.z;
            }
        }

        // Continuing also requires the player to still be near and holding the food.
        return ShouldExecute();
    }

    public override void StartExecuting()
    {
        _x = _temptingPlayer.Position.x;
        _y = _temptingPlayer.Position.y;
        _z = _temptingPlayer.Position.z;
        _avoidsWater = _temptedEntity.PathNavigate.AvoidsWater;
        _temptedEntity.PathNavigate.AvoidsWater = false;
    }

    public override void ResetTask()
    {
        _temptingPlayer = null;
        _delayTemptCounter = 100;
        _temptedEntity.PathNavigate.AvoidsWater = _avoidsWater;
    }

    public override void UpdateTask()
    {
        if (_temptingPlayer == null)
            return;

        _temptedEntity.LookHelper.SetLookPositionWithEntity(_temptingPlayer, 30, 0);

        if (_temptedEntity.GetDistanceSqrToEntity(_temptingPlayer) < 6.25f)
            _temptedEntity.PathNavigate.ClearPathEntity();
        else
            _temptedEntity.PathNavigate.TryMoveToEntityLiving(_temptingPlayer, _speed);
    }
}
