/*
 * Turns FingerGestures touch events and the Escape key into game events such as look, select, dig,
 * build, jump, move-mode and escape, which other components subscribe to. A dragging finger
 * becomes the look finger and rotates the view. A resting finger selects a block, starts digging
 * after a short delay and fires Dig each time the tool's break time passes; a tap builds. Private
 * flags carry state between these callbacks and are reset together after a finger lifts. In
 * split-control mode, actions aim at the screen centre instead of the finger.
 */
using System;
using UnityEngine;

public class PlayerInput : MonoBehaviour {
	/// <summary>
	/// Seconds a finger must rest before digging starts, measured again after each completed Dig.
	/// </summary>
	private const float DigTimeDelay = 0.45f;
	private const int XSpeed = 100;
	private const int YSpeed = 50;
	/// <summary>
	/// -1 means no finger holds this role.
	/// </summary>
	private int _digFinger = -1;
	private int _dragLookFinger = -1;
	private Vector2 _oldValue = Vector2.zero;
	private Vector2 _rotationAngle = Vector2.zero;
	public Camera PlayerCamera;
	private float _lastDigTime;
	/// <summary>
	/// Seconds of digging per Dig, chosen in DoDigStart and zeroed by DoDigStop.
	/// </summary>
	private float _breakTime;
	private bool _isMoving;
	/// <summary>
	/// Per-event drag distance in pixels above which the finger counts as moving and digging is
	/// cancelled.
	/// </summary>
	private float _digBlockLimit;
	private bool _isDigging;
	private bool _isSelecting;

	private bool _isFlyMode;
	private double _jumpBtnPressedTime;

	// Временной хак, для закрывания проблемного бага(по баге, если селектишь блок тапом, и тут же жмешь на крафт, то иконка кирки залипает в руке)
	private bool _isBuilding;
	private Map _map;
	/// <summary>
	/// Screen regions set by SetBorders; CantAction ignores touches that fall inside them.
	/// </summary>
	private Vector2 _topRightCorner;
	private float _hotbarsTop;
	private Vector2 _sceeenCenter;
	private bool _enabled;
	private Vector2 _topLeftCorner;
	private float _topButtonsBottom;

	public event Action<Vector2> Move;
	public event Action Jump;
	public event Action<Quaternion, int> Look;
	public event Action<Ray> Build; // Ray - луч указывающий место куда поставить блок
	public event Action<Ray> DigStart; // Ray - луч указывающий конкретный блок который копают
	public event Action<Ray> Dig; // Ray - луч указывающий конкретный блок который копают
	public event Action<Ray?> DigStop; // Nullable - конкретный блок не выбран, можно остановить раскопки
	public event Action<bool> MoveModeChanged;
	public event Action<bool, Ray> Select;
	public event Action EscapePressed;

	public static PlayerInput Instance {
		get;
		private set;
	}

	/// <summary>
	/// Disabling also ends any dig with a null-ray DigStop, so listeners are not left in a digging
	/// state.
	/// </summary>
	public virtual bool Enabled {
		set {
			_enabled = value;
			if (value == false) {
				_isDigging = false;
				DoDigStop(null);
			}
		}
		get { return _enabled; }
	}

	public bool Lock { get; set; }

	public Vector2 RotationAngle {
		get {
			return _rotationAngle;
		}
		set {
			_rotationAngle = value;
		}
	}

	/// <summary>
	/// A second instance throws. Screen size is read only here, so the dig limit and the centre
	/// point do not follow later resolution changes.
	/// </summary>
	private void Awake() {
		if (Instance == null) {
			Instance = this;
		}
		else {
			throw new InvalidOperationException();
		}
		// 3% of screen height; on a 1080-pixel-high screen this is 32.4 pixels.
		_digBlockLimit = Screen.height * 0.03f;
        Enabled = true;
		_map = (Map)FindObjectOfType(typeof(Map));
		_sceeenCenter = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
	}

	private void OnDestroy() {
		if (Instance == this)
			Instance = null;
	}

	/// <summary>
	/// Each handler attached in OnEnable is detached here, so gestures are handled only while the
	/// component is enabled.
	/// </summary>
	private void OnDisable() {
		FingerGestures.OnFingerDragBegin -= FingerGesturesOnOnFingerDragBegin;
		FingerGestures.OnFingerDragMove -= FingerGesturesOnOnFingerDragMove;
		FingerGestures.OnFingerDragEnd -= FingerGesturesOnOnFingerDragEnd;
		FingerGestures.OnFingerStationaryBegin -= FingerGesturesOnOnFingerStationaryBegin;
		FingerGestures.OnFingerStationary -= FingerGesturesOnOnFingerStationary;
		FingerGestures.OnFingerStationaryEnd -= FingerGesturesOnOnFingerStationaryEnd;
		FingerGestures.OnFingerTap -= FingerGesturesOnOnTap;
		FingerGestures.OnFingerUp -= FingerGesturesOnFingerUp;
	}

	private void OnEnable() {
		FingerGestures.OnFingerDragBegin += FingerGesturesOnOnFingerDragBegin;
		FingerGestures.OnFingerDragMove += FingerGesturesOnOnFingerDragMove;
		FingerGestures.OnFingerDragEnd += FingerGesturesOnOnFingerDragEnd;
		FingerGestures.OnFingerStationaryBegin += FingerGesturesOnOnFingerStationaryBegin;
		FingerGestures.OnFingerStationary += FingerGesturesOnOnFingerStationary;
		FingerGestures.OnFingerStationaryEnd += FingerGesturesOnOnFingerStationaryEnd;
		FingerGestures.OnFingerTap += FingerGesturesOnOnTap;
		FingerGestures.OnFingerUp += FingerGesturesOnFingerUp;
	}

	private void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            EscapeBtnOnPress();
        }
	}

	private void LateUpdate() {
		if (!Enabled) {
			return;
		}
		// In split-control mode, the block under the screen centre is reselected every frame.
		if (OptionsStorage.IsSplitControlMode) {
			DoSelect(true, new Vector2(Screen.width*0.5f, Screen.height*0.5f));
		}
	}

	public void SetBorders(Vector2 topRightCorner, float hotbarsTop, Vector2 topLeftCorner, float topButtonsBottom)
	{
		_topRightCorner = topRightCorner;
		_hotbarsTop = hotbarsTop;
		_topButtonsBottom = topButtonsBottom;
		_topLeftCorner = topLeftCorner;
	}

	#region Fingers
	/// <summary>
	/// A drag that begins outside the border regions becomes the look finger. Outside split mode,
	/// it also cancels any dig at that point.
	/// </summary>
	private void FingerGesturesOnOnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos) {
		if (!Enabled) {
			return;
		}

		if (CantAction(fingerPos))
		{
			return;
		}
		
		_dragLookFinger = fingerIndex;
		    if (!OptionsStorage.IsSplitControlMode) {
			    DoDigStop(fingerPos);
		    }
		_isDigging = false;
	}

	/// <summary>
	/// Only the look finger gives up its role, but outside split mode any drag end clears the
	/// selection and digging.
	/// </summary>
	private void FingerGesturesOnOnFingerDragEnd(int fingerIndex, Vector2 fingerPos) {
		if (!Enabled) {
			return;
		}
		if (_dragLookFinger == fingerIndex) {
			_dragLookFinger = -1;
		}
		if (!OptionsStorage.IsSplitControlMode) {
			DoSelect(false, Vector2.zero);
			DoDigStop(fingerPos);
		}
		_isDigging = false;
	}

	private void FingerGesturesOnOnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta) {
		if (!Enabled) {
			return;
		}
		// A large single-step delta marks the gesture as moving. _isMoving stays set until the
		// FingerUp cleanup, blocking digging and building until then.
		if (delta.magnitude > _digBlockLimit) {
			_isMoving = true;
			if (_isDigging) {
				if (!OptionsStorage.IsSplitControlMode) {
					DoDigStop(fingerPos);
				}
				_isDigging = false;
			}
		}
		if (fingerIndex == _dragLookFinger) {
			// The y axis is flipped and the delta is scaled to a third on tablets and half
			// elsewhere, so a phone drag of (10, 4) becomes (5, -2) in degrees.
			delta.y = -delta.y;
            
			if (DeviceInfo.IsTablet)
			{
                delta *= 0.33f;
			}
			else
			{
                delta *= 0.5f;
			}

			DoLook(delta, fingerIndex);
			if (!_isDigging && !OptionsStorage.IsSplitControlMode) {
				DoSelect(true, fingerPos);
			}
		}
			
	}

	/// <summary>
	/// True when disabled or when the touch lies below _hotbarsTop, above _topButtonsBottom, right
	/// of and below _topLeftCorner, or left of and below _topRightCorner.
	/// </summary>
	private bool CantAction(Vector2 fingerPos)
	{
		return ( !Enabled ||
		         (fingerPos.x > _topLeftCorner.x && fingerPos.y < _topLeftCorner.y) ||
		         (fingerPos.y < _hotbarsTop || fingerPos.y > _topButtonsBottom) ||
		         (fingerPos.x < _topRightCorner.x && fingerPos.y < _topRightCorner.y) );
	}

	/// <summary>
	/// Dig timing for the resting finger. With _breakTime 1.5 and _lastDigTime 0, DigStart fires
	/// once elapsed passes 0.45. Dig fires at 1.95, when (1.95 - 0 - 0.45) / 1.5 reaches 1, and
	/// then the clock moves to 1.95, so the next DigStart comes after 2.4.
	/// </summary>
	private void FingerGesturesOnOnFingerStationary(int fingerIndex, Vector2 fingerPos, float elapsedTime) {
		if (!Enabled) {
			return;
		}
		if (CantAction(fingerPos))
		{
			return;
		}
		if (OptionsStorage.IsSplitControlMode) {
			fingerPos = _sceeenCenter;
		}
		if (_isMoving) {
			return;
		}
		if (fingerIndex == _digFinger) {
			if (!_isSelecting) {
				_isSelecting = true;
				DoSelect(true, fingerPos);
			}
			if (!_isDigging && elapsedTime - _lastDigTime > DigTimeDelay) {
				_isDigging = true;
				DoDigStart(fingerPos);
			}
			var time = elapsedTime - _lastDigTime - DigTimeDelay;
			var digTimes = (int)(time / _breakTime);
			if (digTimes > 0) {
				DoDig(fingerPos);
				_isDigging = false;
				_lastDigTime = elapsedTime;
			}
		}
	}

	/// <summary>
	/// Claims the dig finger and restarts the dig clock at zero, which later stationary events
	/// measure against.
	/// </summary>
	private void FingerGesturesOnOnFingerStationaryBegin(int fingerIndex, Vector2 fingerPos) {
		if (!Enabled) {
			return;
		}
		if (CantAction(fingerPos))
		{
			return;
		}
		if (OptionsStorage.IsSplitControlMode) {
			fingerPos = _sceeenCenter;
		}
		_digFinger = fingerIndex;
		_lastDigTime = 0;
		DoSelect(true, fingerPos);
			
	}
	/// <summary>
	/// The dig finger is released before any check, so a finger lifted over a border region or
	/// while disabled still gives up the role.
	/// </summary>
	private void FingerGesturesOnOnFingerStationaryEnd(int fingerIndex, Vector2 fingerPos, float elapsedTime) {
		_digFinger = -1;
		if (!Enabled) {
			return;
		}
		if (CantAction(fingerPos))
		{
			return;
		}
		if (OptionsStorage.IsSplitControlMode) {
			fingerPos = _sceeenCenter;
		}
		if (_isDigging) {
			DoDigStop(fingerPos);
			_isDigging = false;
		}
		DoSelect(false, fingerPos);
	}

	/// <summary>
	/// Builds only if the finger neither moved nor dug. _isBuilding then stops the deferred
	/// FingerUp cleanup from sending its own DigStop.
	/// </summary>
	private void FingerGesturesOnOnTap(int fingerIndex, Vector2 fingerPos) {
		if (!Enabled) {
			return;
		}
		if (CantAction(fingerPos))
		{
			return;
		}
		if (OptionsStorage.IsSplitControlMode) {
			fingerPos = _sceeenCenter;
		}
		if (!_isMoving && !_isDigging) {
			DoBuild(fingerPos);
			_isBuilding = true;
			DoDigStop(null);
		}
    }

    /// <summary>
    /// The cleanup is handed to DelayedStart with a WaitForFixedUpdate instead of running at once.
    /// It stops digging unless a tap built, then clears all per-gesture flags.
    /// </summary>
    private void FingerGesturesOnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {
        if (!Enabled)
        {
            return;
        }
        this.DelayedStart(() =>
        {
            if (!_isBuilding)
            {
                DoDigStop(null);
                _isDigging = false;
            }
            _isMoving = false;
            _isSelecting = false;
            _isBuilding = false;
        }, new WaitForFixedUpdate());
    }
	#endregion Fingers

    private void JumpBtnOnClick() {
		if (!Enabled) {
			return;
		}
		DoJump();
	}

	private void FlyBtnOnClick() {
		if (!Enabled) {
			return;
		}
		// Toggles between walking and flying and reports the new mode.
		_isFlyMode = !_isFlyMode;
		DoMoveModeChanged(_isFlyMode);
	}

    private void EscapeBtnOnPress() {
        OnEscapePressed();
    }

	private void DoMove(Vector2 position) {
		if (Move != null) {
			Move(position);
		}
	}
	private void DoJump() {
		if (Jump != null) {
			Jump();
		}
	}

    private void DoLook(Vector2 delta, int fingerIndex) {
        if (Look != null){
            //Отвечает за повороты камеры. 
            //Макслимит отвечает за стоп камеры, при достижении предела, чтокпо кручения головы.
            //Дефолтное значения 89 и -89.
            //Может принимать много значений, главное не переусердствовать.
          
            _rotationAngle += delta;
            _rotationAngle.y = Mathf.Clamp(_rotationAngle.y, -89f , 89f);
            // Only the produced rotation is inverted while _rotationAngle keeps the raw pitch, so
            // switching InvertYAxis mirrors the current view.
            Quaternion rotation = Quaternion.Euler((OptionsStorage.InvertYAxis ? -1 : 1) * _rotationAngle.y, _rotationAngle.x, 0);
            Look(rotation, fingerIndex);
        }
    }

    private void DoBuild(Vector2 pos) {
        if (Build != null) {
            var ray = PlayerCamera.ScreenPointToRay(pos);
            Debug.DrawRay(ray.origin, ray.direction, Color.green, 1);
            Build(ray);
        }
    }

    /// <summary>
    /// DigStart is raised only when the ray hits a block with a Block definition. If nothing is
    /// hit, it is raised only for a hungry player holding food or one holding item id 225, using a
    /// fixed 2-second break time.
    /// </summary>
    private void DoDigStart(Vector2 pos) {
		if (DigStart != null) {
			var ray = PlayerCamera.ScreenPointToRay(pos);
			//определяет блок находится в текущем луче
			var blockRayCast = RayBoxCollision.Raycast(_map, true, ray);

			if (blockRayCast != null) {
				//Если есть блок получает его данные(BlockData)
				var block = _map.GetBlockData((Vector3i)blockRayCast);
				if (block.Block != null) {
					//С помощью текущих данных(применяемы в данный момент данный инструмент) определяет время разрушения выбранного блока.
					_breakTime = Player.Instance.Inventory.GetCurrentToolDigTime(block.Block);
					DigStart(ray);
				}
			}
			else {
				if (Player.Instance.IsFoodInHand() && Player.Instance.IsHungry || Player.Instance.Inventory.CurrentItem != null && Player.Instance.Inventory.CurrentItem.ItemId == 225) {
					_breakTime = 2f;
					DigStart(ray);
				}
			}
		}
    }

    private void DoDig(Vector2 pos) {
        if (Dig != null) {
            var ray = PlayerCamera.ScreenPointToRay(pos);
            Debug.DrawRay(ray.origin, ray.direction, Color.red, 1);
            Dig(ray);
        }
    }

    private void DoDigStop(Vector2? fingerPos) {
        if (DigStop != null) {
            DigStop(fingerPos.HasValue ? PlayerCamera.ScreenPointToRay(fingerPos.Value) : (Ray?)null);
			// The break time is reset only when DigStop has a listener.
			_breakTime = 0;
        }
    }

	private void DoMoveModeChanged(bool mode) {
		if (MoveModeChanged != null) {
			MoveModeChanged(mode);
		}
	}

	private void DoSelect(bool state, Vector2 pos) {
		if (Select != null) {
			var ray = PlayerCamera.ScreenPointToRay(pos);
			Select(state, ray);
		}
	}

    private void OnEscapePressed()
    {
        if (EscapePressed != null)
        {
            EscapePressed();
        }
    }
}
