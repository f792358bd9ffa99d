/*
 * Holds a jump request from SetJumping until DoJump copies it into the entity's IsJumping and
 * clears it, so each request lasts one DoJump call.
 */
using UnityEngine;

public class JumpEntityHelper
{
    private readonly LivingEntity _entity;

    private bool _isJumping;

    public JumpEntityHelper(LivingEntity livingEntity)
    {
        _entity = livingEntity;
    }

    public void SetJumping()
    {
        _isJumping = true;
    }

    public void DoJump()
    {
        _entity.IsJumping = _isJumping;
        _isJumping = false;
    }
}
