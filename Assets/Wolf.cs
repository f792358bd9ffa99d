/*
 * Sets up a wolf mob with a fixed size, a random skin, idle and attack animations and AI tasks
 * registered after the base awake step, plus constant health 8 and attack 2.
 */
using System.Collections.Generic;
using Assets.Scripts.Tools;
using UnityEngine;

public class Wolf : PassiveMob
{
	public Wolf()
	{
		SetSize(1.2f, 1.1f);
	}

	protected override Material GetSkin()
	{
		return MaterialsLibrary.Instance.Wolf.GetRandomItem();
	}

	protected override void AwakeInternal()
	{
		// Both animation lists are filled before the base awake step runs, so they already exist
		// when it executes.
		_idleAnimations = new List<IAnimation>
		{
			new SimpleIdleAnimation("Idle"),
			new SimpleIdleAnimation("Idle2"),
			new ComplexIdleAnimation("Idle3"),
		};

		AttackAnimation = new List<IAnimation>
		{
			new AttackSimpleAnimation(),
		};

		base.AwakeInternal();

		// MoveSpeed is assigned before the tasks below read it, so wandering and mating use 0.3
		// and the attack-on-collide task gets 0.3 × 1.4 = 0.42.
		MoveSpeed = 0.3f;
		PathNavigate.AvoidsWater = true;
		Tasks.AddTask(1, new EntityAiSwimming(this));
		Tasks.AddTask(3, new EntityAiLeapAtTarget(this, 0.4f));
		Tasks.AddTask(4, new EntityAiAttackOnCollide(this, MoveSpeed * 1.4f, true));
		Tasks.AddTask(6, new EntityAiMate(this, MoveSpeed));
		Tasks.AddTask(7, new EntityAiWander(this, MoveSpeed));
		Tasks.AddTask(9, new EntityAiWatchClosest(this, typeof(Player), 8f));
		Tasks.AddTask(9, new EntityAiLookIdle(this));
		// Target tasks form a list separate from movement tasks; retaliation against an attacker
		// is registered at 1, ahead of player targeting within 16 units at 2.
		TargetTasks.AddTask(1, new EntityAiHurtByTarget(this, true));
		TargetTasks.AddTask(2, new EntityAiNearestAttackableTargetByLightLevel(this, typeof(Player), 16f, 0, true, 9));
	}

	public override int MaxHealth
	{
		get
		{
			return 8;
		}
	}

	public override string Id
	{
		get
		{
			return "Wolf";
		}
	}

	public override int AttackPoints
	{
		get
		{
			return 2;
		}
	}
}
