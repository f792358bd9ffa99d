/*
 * Provides an on-screen virtual joystick that turns touches and four direction buttons into a
 * movement vector in -1..1 per axis. Touch events from FingerGestures are hooked in OnEnable and
 * unhooked in OnDisable. A finger that lands inside the circle claims the stick, and its moves
 * feed UpdatePosition, which scales and clamps the offset from the centre. Direction buttons set
 * unit vectors directly and pause finger tracking while held. ChangePosition is the single place
 * that stores Position and raises PositionChanged. Left-handed mode mirrors the background and
 * shifts touch coordinates so the same circle maths applies on the right side.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Tools;
using UnityEngine;

public class Joystick : MonoBehaviour
{
	private enum Button
	{
		Center = 0,
		Forward = 1,
		Backward = 2,
		Left = 3,
		Right = 4,
	}

	private const float TransparencyLevel = 0.6f;

	private float _circleDiameter;

	public UIButtonAdv CenterButton;

	public UIButtonAdv ForwardButton;

	public UIButtonAdv BackwardButton;

	public UIButtonAdv LeftButton;

	public UIButtonAdv RightButton;

	public UISprite Background;

	private float _radius;

	public Camera UICamera;

	private Vector2 _center;

	/// <summary>
	/// While true, UpdatePosition ignores touch input, so a held direction button wins over the
	/// finger.
	/// </summary>
	private bool _buttonPressed;

	private Vector3 _initialBackgroundPos;

	private List<UISprite> _uiSprites;

	/// <summary>
	/// Index of the finger that owns the stick, or -1 when it is free. Only one finger is tracked
	/// at a time.
	/// </summary>
	private int _finger = -1;

	public Vector2 StartLimit { get; set; }

	public bool Enabled
	{
		get
		{
			return base.gameObject.activeSelf;
		}
		set
		{
			base.gameObject.SetActive(value);
		}
	}

	public bool Visible
	{
		set
		{
			// Relies on Awake having filled _uiSprites.
			using (List<UISprite>.Enumerator enumerator = _uiSprites.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					UISprite current = enumerator.Current;
					current.enabled = value;
				}
			}
		}
	}

	public bool IsWorking
	{
		get
		{
			return _finger != -1;
		}
	}

	public Vector2 Position { get; private set; }

	public int WorkingFinger
	{
		get
		{
			return _finger;
		}
	}

	public Vector2 Size
	{
		get
		{
			return Background.GetVector2Scale() * base.transform.localScale.x;
		}
	}

	public event Action<Vector2> PositionChanged;

	public event Action JumpButtonClicked;

	public event Action<bool> JumpButtonPressed;

	private void Awake()
	{
		CenterButton.Pressed += OnJumpButtonPressed;
		UIEventListener.Get(CenterButton.gameObject).onPress += delegate(GameObject go, bool state)
		{
			ButtonOnPress(state, Button.Center);
		};
		UIEventListener.Get(CenterButton.gameObject).onDrag += delegate
		{
			ButtonOnDrag();
		};
		UIEventListener.Get(ForwardButton.gameObject).onPress += delegate(GameObject go, bool state)
		{
			ButtonOnPress(state, Button.Forward);
		};
		UIEventListener.Get(ForwardButton.gameObject).onDrag += delegate
		{
			ButtonOnDrag();
		};
		UIEventListener.Get(BackwardButton.gameObject).onPress += delegate(GameObject go, bool state)
		{
			ButtonOnPress(state, Button.Backward);
		};
		UIEventListener.Get(BackwardButton.gameObject).onDrag += delegate
		{
			ButtonOnDrag();
		};
		UIEventListener.Get(RightButton.gameObject).onPress += delegate(GameObject go, bool state)
		{
			ButtonOnPress(state, Button.Right);
		};
		UIEventListener.Get(RightButton.gameObject).onDrag += delegate
		{
			ButtonOnDrag();
		};
		UIEventListener.Get(LeftButton.gameObject).onPress += delegate(GameObject go, bool state)
		{
			ButtonOnPress(state, Button.Left);
		};
		UIEventListener.Get(LeftButton.gameObject).onDrag += delegate
		{
			ButtonOnDrag();
		};
		_uiSprites = new List<UISprite>
		{
			Background,
			base.transform.FindChild("CrossBackground").GetComponent<UISprite>(),
			CenterButton.transform.GetComponentInChildren<UISprite>(),
			ForwardButton.transform.GetComponentInChildren<UISprite>(),
			BackwardButton.transform.GetComponentInChildren<UISprite>(),
			RightButton.transform.GetComponentInChildren<UISprite>(),
			LeftButton.transform.GetComponentInChildren<UISprite>()
		};
		foreach (UISprite uiSprite in _uiSprites)
		{
			Color color = uiSprite.color;
			color.a = TransparencyLevel;
			uiSprite.color = color;
		}
		_initialBackgroundPos = Background.cachedTransform.localPosition;
	}

	private void Start()
	{
		// Worked example: Buttons at x 100 with scale 1 gives 200, truncated to an int, then
		// divided by an NGUIScreenRatio of 1. That yields a diameter of 200, a centre at (100,100)
		// and a radius of 100.
		_circleDiameter = (int)(base.transform.FindChild("Buttons").transform.localPosition.x * 2f * base.transform.localScale.x) / Tools.NGUIScreenRatio;
		_center = new Vector2(_circleDiameter * 0.5f, _circleDiameter * 0.5f);
		_radius = _circleDiameter * 0.5f;
	}

	private void OnDisable()
	{
		FingerGestures.OnFingerDown -= FingerGesturesOnFingerDown;
		FingerGestures.OnFingerUp -= FingerGesturesOnFingerUp;
		FingerGestures.OnFingerStationary -= FingerGesturesOnFingerStationary;
		FingerGestures.OnFingerMove -= FingerGesturesOnFingerMove;
	}

	private void OnEnable()
	{
		FingerGestures.OnFingerDown += FingerGesturesOnFingerDown;
		FingerGestures.OnFingerStationary += FingerGesturesOnFingerStationary;
		FingerGestures.OnFingerUp += FingerGesturesOnFingerUp;
		FingerGestures.OnFingerMove += FingerGesturesOnFingerMove;
	}

	private void FingerGesturesOnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		// The shift is applied only when no finger owns the stick, because || stops at the first
		// true test. Touches at or past StartLimit on either axis are ignored.
		if (_finger != -1 || (fingerPos = ShiftPosition(fingerPos)).x >= StartLimit.x || fingerPos.y >= StartLimit.y)
		{
			return;
		}
		float num = Vector2.Distance(fingerPos, _center);
		if (num < _radius)
		{
			UpdatePosition(fingerPos);
			_finger = fingerIndex;
		}
	}

	private Vector2 ShiftPosition(Vector2 fingerPos)
	{
		if (OptionsStorage.IsLeftHandedMode)
		{
			// Worked example: on a 1024-wide NGUI screen with a stick 200 wide and a ratio of 1, x
			// is reduced by 824. A touch at 900 becomes 76, which is local to the right-anchored
			// circle.
			fingerPos = new Vector2(fingerPos.x - (Tools.NGUIScreenResolution.x - Size.x) / Tools.NGUIScreenRatio, fingerPos.y);
		}
		return fingerPos;
	}

	private void FingerGesturesOnFingerMove(int fingerIndex, Vector2 fingerPos)
	{
		if (fingerIndex == _finger)
		{
			fingerPos = ShiftPosition(fingerPos);
			UpdatePosition(fingerPos);
		}
	}

	private void FingerGesturesOnFingerStationary(int fingerIndex, Vector2 fingerPos, float elapsedTime)
	{
		if (fingerIndex == _finger)
		{
			fingerPos = ShiftPosition(fingerPos);
			UpdatePosition(fingerPos);
		}
	}

	private void FingerGesturesOnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
	{
		if (fingerIndex == _finger)
		{
			// Releasing recentres the stick to (0,0) unless a button is held, since UpdatePosition
			// does nothing then.
			UpdatePosition(_center);
			_finger = -1;
		}
	}

	/// <summary>
	/// Direction buttons send a unit vector on press and zero on release. The centre button only
	/// recentres, on press. Storing the state afterwards pauses finger tracking while any button is
	/// down.
	/// </summary>
	private void ButtonOnPress(bool state, Button button)
	{
		if (Enabled)
		{
			switch (button)
			{
			case Button.Center:
				if (state)
				{
					UpdatePosition(_center);
				}
				break;
			case Button.Forward:
				ChangePosition(state ? Vector2.up : Vector2.zero);
				break;
			case Button.Backward:
				ChangePosition(state ? (-Vector2.up) : Vector2.zero);
				break;
			case Button.Left:
				ChangePosition(state ? (-Vector2.right) : Vector2.zero);
				break;
			case Button.Right:
				ChangePosition(state ? Vector2.right : Vector2.zero);
				break;
			default:
				throw new ArgumentOutOfRangeException("button");
			}
			_buttonPressed = state;
		}
	}

	private void ButtonOnDrag()
	{
		// A drag off a button clears the flag so finger tracking resumes. The current Position is
		// kept.
		_buttonPressed = false;
	}

	private void DoPositionChanged(Vector2 position)
	{
		if (this.PositionChanged != null)
		{
			this.PositionChanged(position);
		}
	}

	protected virtual void OnJumpButtonClicked()
	{
		if (Enabled && this.JumpButtonClicked != null)
		{
			this.JumpButtonClicked();
		}
	}

	protected virtual void OnJumpButtonPressed(bool state)
	{
		if (Enabled && this.JumpButtonPressed != null)
		{
			this.JumpButtonPressed(state);
		}
	}

	private void UpdatePosition(Vector2 fingerPos)
	{
		if (!_buttonPressed)
		{
			// Worked example: with centre (100,100) and radius 100, a touch at (150,60) gives
			// (0.5,-0.4). A touch at (250,100) gives (1.5,0), which is clamped to (1,0). Clamping
			// is per axis, so diagonals can reach (1,1).
			Vector2 vector = (fingerPos - _center) / _radius;
			vector = new Vector2(Mathf.Clamp(vector.x, -1f, 1f), Mathf.Clamp(vector.y, -1f, 1f));
			ChangePosition(vector);
		}
	}

	private void ChangePosition(Vector2 newPosition)
	{
		// Listeners hear only real changes, so repeated identical updates raise nothing.
		if (newPosition != Position)
		{
			Position = newPosition;
			DoPositionChanged(newPosition);
		}
	}

	public bool IsLeftHandedMode
	{
		set
		{
			// Left-handed mode anchors to the bottom right and negates the background's original x
			// offset, mirroring it.
			base.transform.GetComponent<UIAnchor>().side = ((!value) ? UIAnchor.Side.BottomLeft : UIAnchor.Side.BottomRight);
			Vector3 initialBackgroundPos = _initialBackgroundPos;
			if (value)
			{
				initialBackgroundPos.x *= -1f;
			}
			Background.cachedTransform.localPosition = initialBackgroundPos;
		}
	}
}
