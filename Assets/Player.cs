/*
 * Represents the local player as a singleton on top of PlayerEntity. AwakeInternal registers the
 * instance and starts the footstep coroutine. While Enabled, UpdateInternal copies the transform
 * and main-camera rotation into thread-safe fields and caches the head's local rotation. Rotation,
 * the direction helpers and GetCurrentPositionAndRotation all read that cache. It also keeps name,
 * login, skin and camera values, and routes hot-bar selection to the model, the inventory and
 * CurrentInventoryItemChanged.
 */
using System;
using System.Collections;
using Assets.Scripts.Tools;
using UnityEngine;

public class Player : PlayerEntity
{
	public const float MaxFallSpeed = 20f;

	public const float MaxWalkSpeed = 4.65f;

	public const float MaxFlySpeed = 4.65f;

	private string _playerName;

	private bool _loggedIn;

	private short _skin;

	private MultiplayerPosition _mpPosition;

	private Vector3 _lastSentPosition;

	private float _lastSentRotationY;

	private Quaternion _rotation;

	public Transform Head
	{
		get
		{
			return Camera.main.transform;
		}
	}

	public Camera Camera
	{
		get
		{
			return Camera.main;
		}
	}

	public static Player Instance { get; private set; }

	public override string Id
	{
		get
		{
			return "Player";
		}
	}

	public event Action CurrentInventoryItemChanged;

	protected override void AwakeInternal()
	{
		// A second Player throws. OnDestroy clears Instance so a later one can register.
		if (Instance == null)
		{
			Instance = this;
		}
		else
		{
			throw new InvalidOperationException("Duplicate Player");
		}
		StartCoroutine(PlayStepsSound());
		base.AwakeInternal();
		// The player starts disabled, so UpdateInternal does nothing until Enabled is set again.
		Enabled = false;
	}

	protected override void UpdateInternal()
	{
		if (Enabled)
		{
			if (Head != null)
			{
				// These values are read each frame, so Rotation lags a direct Head change by at
				// most one update.
				ThreadSafePosition = base.transform.position;
				ThreadSafeRotation = Head.rotation;
				_rotation = Head.localRotation;
			}
			base.UpdateInternal();
		}
	}

	private void OnDestroy()
	{
		Instance = null;
	}

	public PlayerModel Model
	{
		get
		{
			return (PlayerModel)base.Model;
		}
	}

	public void Look(Quaternion rotation)
	{
		Head.localRotation = rotation;
	}

	public void SetPosition(Vector3i position)
	{
		Chunk chunk = Entity.Map.GetChunk(Chunk.ToChunkPosition(position));
		SetPosition(chunk, Vector3i.Map2UnityPosition(position));
	}

	public void SetPosition(Vector3 position)
	{
		Chunk chunk = Entity.Map.GetChunk(Chunk.ToChunkPosition((Vector3i)position));
		SetPosition(chunk, position);
	}

	public override void SetPosition(Chunk chunk, Vector3 worldPos)
	{
		Position = worldPos;
		NextPosition = Position;
		// The box is centred on x and z with feet at worldPos.y, and it rises Height above them.
		BoundingBox.SetBounds(worldPos.x - HalfWidth, worldPos.y, worldPos.z - HalfWidth, worldPos.x + HalfWidth, worldPos.y + Height, worldPos.z + HalfWidth);
	}

	public void SetPlayerName(string playerName)
	{
		_playerName = playerName;
	}

	public string GetPlayerName()
	{
		return _playerName;
	}

	public bool LoggedIn()
	{
		return _loggedIn;
	}

	public void SetLoggedIn(bool @in)
	{
		_loggedIn = @in;
	}

	public void SetSkin(short type)
	{
		_skin = type;
	}

	public short GetSkin()
	{
		return _skin;
	}

	public void SetCamera(MultiplayerPosition mpPosition)
	{
		_mpPosition = mpPosition;
	}

	public MultiplayerPosition GetCamera()
	{
		return _mpPosition;
	}

	private float GetCurrentRotationY()
	{
		// Worked example: 270 degrees becomes 4.712 radians, which rounds to 4.71. At 359.9
		// degrees, 6.2814 % 6.28 gives 0.0014, which rounds to 0.
		return (float)Math.Round(Rotation.eulerAngles.y * ((float)Math.PI / 180f) % 6.28, 2);
	}

	private float GetCurrentRotationX()
	{
		return (float)Math.Round(Rotation.eulerAngles.x * ((float)Math.PI / 180f) % 6.28, 2);
	}

	/// <summary>
	/// The position with the yaw and pitch in radians, in the order MultiplayerClient.MyLocationChanged
	/// sends them; true when the position or the yaw changed since the last call.
	/// </summary>
	public bool GetCurrentPositionAndRotation(out Vector3 position, out float yaw, out float pitch)
	{
		position = Position;
		yaw = GetCurrentRotationY();
		pitch = GetCurrentRotationX();
		// Only position and yaw count as a change, so a pitch-only change returns false. The
		// stored values update on every call.
		bool changed = position != _lastSentPosition || !Mathf.Approximately(yaw, _lastSentRotationY);
		_lastSentPosition = position;
		_lastSentRotationY = yaw;
		return changed;
	}

	public CardinalDirections GetPlayerDirection()
	{
		float currentRotationY = GetCurrentRotationY();
		// The thresholds are odd multiples of about π/4. A yaw of 4.71, for example, falls below
		// 5.495 and so returns West, and anything from 5.495 up wraps back to North.
		if (currentRotationY < 0.785f)
		{
			return CardinalDirections.North;
		}
		if (currentRotationY < 2.355f)
		{
			return CardinalDirections.East;
		}
		if (currentRotationY < 3.925f)
		{
			return CardinalDirections.South;
		}
		return (!(currentRotationY < 5.495f)) ? CardinalDirections.North : CardinalDirections.West;
	}

	public Vector2i FaceDirection
	{
		get
		{
			float y = Rotation.eulerAngles.y;
			// The bounds are exclusive, so exactly 45, 135, 225 or 315 degrees falls through to
			// Forward. For example, 90 degrees returns Left.
			if (y > 45f && y < 135f)
			{
				return Vector2i.Left;
			}
			if (y > 135f && y < 225f)
			{
				return Vector2i.Back;
			}
			if (y > 225f && y < 315f)
			{
				return Vector2i.Right;
			}
			return Vector2i.Forward;
		}
	}

	public Quaternion Rotation
	{
		get
		{
			return _rotation;
		}
		set
		{
			Head.localRotation = value;
			_rotation = value;
		}
	}

	private void OnCurrentInventoryItemChanged()
	{
		if (this.CurrentInventoryItemChanged != null)
		{
			this.CurrentInventoryItemChanged();
		}
	}

	public void SetCurrentItem(ItemStack itemStack)
	{
		Vector3i vector3i = Vector3i.Unity2MapPosition(Position);
		byte b = LightComputer.GetAlphaBlockLightLevel(vector3i);
		// A byte.MaxValue reading is replaced with 15 before being passed to the model.
		if (b == byte.MaxValue)
		{
			b = 15;
		}
		Model.SetItem(itemStack, b);
		// The model is set first, then the inventory, then the event is raised, so subscribers
		// already see the new Inventory.CurrentItem.
		Inventory.CurrentItem = itemStack;
		OnCurrentInventoryItemChanged();
	}

	public void SetCurrentItem(int currentItem)
	{
		// Any index outside the hot bar, including -1, selects a null item.
		SetCurrentItem((currentItem > -1 && currentItem < Inventory.HotBar.Length) ? Inventory.HotBar[currentItem] : null);
	}

	public void AttackTarget(Entity target)
	{
		if (IsAttackTimeout())
		{
			int damageVsEntity = Inventory.GetDamageVsEntity(target);
			target.DamageEntity(damageVsEntity, this);
			FoodExhaustionLevel += AtackEnemyExhaustion;
			// Attacks land only when IsAttackTimeout allows. Each hit adds exhaustion and sets
			// CurrentAttackTicks back to 20.
			CurrentAttackTicks = 20;
		}
	}

	private IEnumerator PlayStepsSound()
	{
		while (true)
		{
			// A step sounds only when grounded, with gravity on and speed above 0.1 (squared
			// motion above 0.01). The sound comes from the block under the feet.
			if (IsGrounded && Motion.sqrMagnitude > 0.01 && IsGravity)
			{
				Block curBlock = Entity.Map.GetBlock(Position3i + Vector3i.Down);
				if (curBlock != null)
				{
					Audio.PlayStep(curBlock.Id);
				}
			}
			yield return new WaitForSeconds(AtackEnemyExhaustion);
		}
	}

	public override void SetStrafingAndForward(float strafing, float forward)
	{
		// The walk clip is toggled only on transitions tracked by IsWalk, so CrossFade is not
		// restarted on every call.
		if (Mathf.Abs(strafing) < 0.001f && Mathf.Abs(forward) < 0.001f)
		{
			if (Model.ItemGo.IsWalk)
			{
				Model.ItemGo.WalkAnimation(false);
			}
		}
		else if (!Model.ItemGo.IsWalk)
		{
			Model.ItemGo.WalkAnimation(true);
		}
		base.SetStrafingAndForward(strafing, forward);
	}

	public static float MaxWalkSpeedMultiplier
	{
		get
		{
			return 1f;
		}
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		// Blue marks the 1×2×1 cell at the integer position, black the bounding box, and cyan the
		// motion arrow.
		Gizmos.DrawWireCube(new Vector3((float)Position3i.x, (float)Position3i.y + 0.5f, Position3i.z), new Vector3(1f, 2f, 1f));
		Gizmos.color = Color.black;
		Gizmos.DrawWireCube(BoundingBox.Center, new Vector3(Width, Height, Width));
		if (Motion != Vector3.zero)
		{
			DrawArrow.ForGizmo(base.transform.position, Motion, Color.cyan, 0.25f, 20f);
		}
	}

	protected override void StopAnimations()
	{
		Model.ItemGo.StopAllAnimations();
	}

	public void CrouchReleased()
	{
		IsSneaking = false;
	}

	public void Crouch()
	{
		IsSneaking = true;
	}
}
