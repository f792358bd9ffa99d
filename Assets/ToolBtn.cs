/*
 * Inventory or toolbar slot button that draws an item either as a flat sprite or as a three-face
 * block made of left, right and top sprites. It can also show a stack count, a durability bar and
 * a long-press progress bar. Init chooses the drawing style from the item's block type and
 * subscribes to the stack's damage event so the durability bar stays current, and Clear undoes all
 * of this. Press, drag and click input from UIEventListener goes through shared flags: a drag
 * cancels the pending press, and a finished long press swallows the click that follows. Long
 * presses are tracked only in survival mode and only for slots that hold an item.
 */
using System;
using System.Collections;
using Assets.Scripts.Multiplayer;
using UnityEngine;

[AddComponentMenu("Scripts/GUI/ToolBtn")]
public class ToolBtn : MonoBehaviour
{
	/// <summary>
	/// Time in seconds a press must last to count as a long press.
	/// </summary>
	private const int LongPressTime = 2;
    /// <summary>
    /// Coroutines are started by name so that StopCoroutine can stop them by the same name.
    /// </summary>
    private const string BlinkCoroutineName = "BlinkCoroutine";
    private const string LongPressCoroutineName = "LongPressCoroutine";
    public UISprite BackgroudSprite;
    public UILabel CountLbl;
    public UISprite DurabilitySprite;
    public UISprite FrameSprite;
    public UISprite Icon;

    public Transform IconContainer;
    public UISprite IconLeft;
    public UISprite IconRight;
    public UISprite IconTop;
    public UISprite ProgressSprite;

    /// <summary>
    /// Progress and durability sizes are captured in Awake and again in the Scale setter, and the
    /// bars are sized as fractions of them.
    /// </summary>
    private Vector3 _initialProgressSpriteScale;
    private bool _isDragged;
	private bool _isLongPressed;
    private bool _isPressed;
	private Vector3 _leftLocalPosition;
	private Vector3 _rightLocalPosition;
	private int _scaleY;
	private float _startPressedTime;
	private Vector3 _topLocalPosition;
	private float _initialDurabilitySpriteScaleX;


    public event Action<ToolBtn> Clicked;
    public event Action Dragged;
    public event Action<ToolBtn> LongPress;
    public event Action<ToolBtn, bool> Pressed;
    public event Action<ToolBtn, float> Pressing;

    public byte Count
    {
        // Counts of 0 or 1 hide the label, so only real stacks show a number.
        set
        {
            if (value > 1)
            {
                SetCountLabelText(value.ToString());
            }
            else
            {
				CountLbl.gameObject.SetActive (false);
            }
        }
    }

    public ItemStack ItemStack { get; private set; }

    public string Name { get; private set; }

    public Vector2 Scale
    {
        get { return BackgroudSprite.GetVector2Scale(); }
        set
        {
            // The factor is the requested width over the current background width: 80 over 40
            // scales by 2. The icon container scale is rounded to two decimals.
            float scale = value.x / BackgroudSprite.width;
			BackgroudSprite.SetVector2Scale(scale);

		    float iconContainerScale = IconContainer.transform.localScale.x * scale;
		    iconContainerScale = (float) Math.Round(iconContainerScale, 2);
            IconContainer.transform.localScale = new Vector3(iconContainerScale, iconContainerScale, iconContainerScale);
			
			CountLbl.transform.localScale *= scale;
            
			if(DurabilitySprite)
			{
				DurabilitySprite.SetVector2Scale(scale);
				// The durability bar is placed against the bottom edge of the rescaled background,
				// and its new width becomes the full-durability width.
				DurabilitySprite.cachedTransform.localPosition = new Vector2(-DurabilitySprite.width*0.5f, -BackgroudSprite.height*0.48f);
				_initialDurabilitySpriteScaleX = DurabilitySprite.width;

			}

            if (FrameSprite)
            {
                FrameSprite.SetVector2Scale(scale);
            }
            
            if (ProgressSprite != null)
            {
                ProgressSprite.SetVector2Scale(scale);
                ProgressSprite.cachedTransform.localPosition = new Vector2(0, -ProgressSprite.height * 0.5f);
                _initialProgressSpriteScale = ProgressSprite.GetVector2Scale();
            }

            if (collider)
            {
                ((BoxCollider) collider).size = value;
            }

            // The old UIButtonScale is replaced with a new one whose tween target is the icon
            // container.
            Destroy(gameObject.GetComponent<UIButtonScale>());
            gameObject.AddComponent<UIButtonScale>().tweenTarget = IconContainer;
        }
    }

    public bool Selected
    {
        get { return FrameSprite.gameObject.activeSelf; }
        set { FrameSprite.gameObject.SetActive(value); }
    }

    public void Blink()
    {
        // Stopping first restarts the blink from the beginning if it is already running, and the
        // color reset before the restart keeps the sprite from staying transparent.
        StopCoroutine(BlinkCoroutineName);
        BackgroudSprite.color = Color.white;
        StartCoroutine(BlinkCoroutineName);
    }

    private IEnumerator BlinkCoroutine()
    {
        // Alternates full transparency and white twice, 0.1 s per step, about 0.4 s in total.
        BackgroudSprite.color = new Color(1f, 1f, 1f, 0f);
        yield return new WaitForSeconds(0.1f);
        BackgroudSprite.color = Color.white;
        yield return new WaitForSeconds(0.1f);
        BackgroudSprite.color = new Color(1f, 1f, 1f, 0f);
        yield return new WaitForSeconds(0.1f);
        BackgroudSprite.color = Color.white;
        yield return new WaitForSeconds(0.1f);
    }
    private void Awake()
    {
        // Each face sprite not set in the Inspector is looked up by child name under
        // IconContainer.
        if (Icon == null)
        {
            Icon = IconContainer.FindChild("Icon").GetComponent<UISprite>();
        }

        if (IconLeft == null)
        {
            IconLeft = IconContainer.FindChild("IconLeft").GetComponent<UISprite>();
        }

        if (IconRight == null)
        {
            IconRight = IconContainer.FindChild("IconRight").GetComponent<UISprite>();
        }

        if (IconTop == null)
        {
            IconTop = IconContainer.FindChild("IconTop").GetComponent<UISprite>();
        }

        UIEventListener.Get(gameObject).onClick += (go) => OnClicked();
        UIEventListener.Get(gameObject).onPress += (o, b) => OnPressed(b);
        UIEventListener.Get(gameObject).onDrag += (o, distance) => OnDragged(distance);

        // The left face height and the three face positions are the baseline that Init3D offsets
        // and resizes from for each item.
        _scaleY = IconLeft.height;
        _leftLocalPosition = IconLeft.transform.localPosition;
        _rightLocalPosition = IconRight.transform.localPosition;
        _topLocalPosition = IconTop.transform.localPosition;
		if (DurabilitySprite != null)
			_initialDurabilitySpriteScaleX = DurabilitySprite.width;

        if (ProgressSprite != null)
        {
            _initialProgressSpriteScale = ProgressSprite.GetVector2Scale();
        }
    }

    public void Clear()
    {
		if (DurabilitySprite != null)
		{
			DisableDurabilityProgress();
		}

        // A count of 0 hides the count label.
        Count = 0;
        if (ItemStack != null)
        {
            // Unsubscribing before dropping the stack stops a damage event on the old stack from
            // updating this button.
            ItemStack.ItemDamaged -= RefreshDurability;
        }
        ItemStack = null;
        Icon.enabled = false;
        IconLeft.enabled = false;
        IconTop.enabled = false;
        IconRight.enabled = false;
    }
	
	void DisableDurabilityProgress()
	{
		DurabilitySprite.SetVector2Scale(0f, DurabilitySprite.height);
		DurabilitySprite.color = Color.green;
		DurabilitySprite.gameObject.SetActive(false);
	}

    public void Init(ItemStack itemStack, UIAtlas atlas, byte count = 0, float alpha = 1f)
    {
        if (ItemStack != null)
        {
            ItemStack.ItemDamaged -= RefreshDurability;
        }
        // Counts above 99 are clamped to 99 so they fit two digits.
        count = count > 99 ? (byte) 99 : count;
        // Mesh items are drawn with three faces; every other block type uses the single flat icon.
        switch (itemStack.Item.BlockType)
        {
            case BlockType.Mesh:
                Init3D(itemStack, atlas, count, alpha);
                break;
            default:

                InitPlane(itemStack, atlas, count, alpha);
                break;
        }

		if (DurabilitySprite != null)
		{
		    // Removing the handler before adding it keeps a stack that was set again from being
		    // subscribed twice.
		    itemStack.ItemDamaged -= RefreshDurability;
			itemStack.ItemDamaged += RefreshDurability;
			RefreshDurability();
		}
    }

    private void Init3D(ItemStack itemStack, UIAtlas atlas, byte count, float alpha)
    {
        ItemStack = itemStack;
        Name = itemStack.ItemName;
        Count = count;
        Icon.enabled = false;

        IconLeft.enabled = true;
        IconLeft.atlas = atlas;
        IconLeft.spriteName = itemStack.ItemName;
        IconLeft.color = new Color(0.78f, 0.78f, 0.78f, alpha);

        IconRight.enabled = true;
        IconRight.atlas = atlas;
        // The right face takes the item's sprite name plus "Left", and the top face takes the name
        // plus "Top". The three faces get different shading.
        IconRight.spriteName = itemStack.ItemName + "Left";
        IconRight.color = new Color(0.63f, 0.63f, 0.63f, alpha);

        IconTop.enabled = true;
        IconTop.atlas = atlas;
        IconTop.spriteName = itemStack.ItemName + "Top";
        IconTop.color = new Color(1f, 1f, 1f, alpha);

        var vectorD = BlockSet.Instance[(int)itemStack.ItemId].IconLocalYScale;
        // Faces are moved by fixed distances based on the block's icon Y scale. With _scaleY 40
        // and scale 0.5, the left and right faces each move 10 units along their negative up axis,
        // and the top moves 20 units along its forward axis. Because magnitude is used, the sign
        // inside each vector has no effect.
        IconLeft.transform.localPosition = _leftLocalPosition - IconLeft.transform.up * new Vector3(0, -(1 - vectorD) * _scaleY / 2, 0).magnitude;
        IconRight.transform.localPosition = _rightLocalPosition - IconRight.transform.up * new Vector3(0, (1 - vectorD) * _scaleY / 2, 0).magnitude;
        IconTop.transform.localPosition = _topLocalPosition + IconTop.transform.forward * new Vector3(0, (1 - vectorD) * _scaleY, 0).magnitude;
        
        // Side heights shrink the same way: 40 times 0.5 gives 20.
        IconLeft.height = (int)(_scaleY * vectorD);
        IconRight.height = (int)(_scaleY * vectorD);
    }

    private void InitPlane(ItemStack itemStack, UIAtlas atlas, byte count, float alpha)
    {
        ItemStack = itemStack;
        Name = ItemStack.ItemName;
        Count = count;
        Icon.enabled = true;
        Icon.atlas = atlas;
        Icon.spriteName = itemStack.ItemName;
        Icon.alpha = alpha;

        IconLeft.enabled = false;
        IconRight.enabled = false;
        IconTop.enabled = false;
    }
	
	IEnumerator LongPressCoroutine()
	{
		// The loop runs until a release or drag clears _isPressed. Until then it reports progress
		// and fills the bar about every 0.1 s; at 1 s of a 2 s long press the bar is half full.
		while(_isPressed)
		{
			var elapsedTime = Time.time - _startPressedTime;
		    if (elapsedTime > LongPressTime)
		    {
		        // Once the time is passed, full progress is reported first, then the press is
		        // ended through OnPressed(false), which stops this coroutine, and then the long
		        // press fires.
		        _startPressedTime = 0;
                OnPressing(1);
                OnPressed(false);
                OnLongPress();
            }
		    else
		    {
		        OnPressing(elapsedTime/LongPressTime);
				ProgressSprite.SetVector2Scale(_initialProgressSpriteScale.x, _initialProgressSpriteScale.y * (elapsedTime / LongPressTime));                
				yield return new WaitForSeconds(0.1f);
			}
		}
	}

    private void OnClicked()
    {
		// The click that comes with releasing after a long press is consumed here, once.
		if(_isLongPressed)
        {
			_isLongPressed = false;
            return;
        }

		if (Clicked != null)
        {
            Clicked(this);
        }
    }

    private void OnDragged(Vector2 delta)
    {
        if (ItemStack == null)
        {
            return;
        }

        var distance = Vector2.Distance(Vector2.zero, delta);
        // Movement over 3 units counts as a drag: the press and its progress bar are cancelled.
        // _isDragged then makes OnPressed ignore the next press event it receives.
        if (distance > 3f)
        {
            _isDragged = true;
            _isPressed = false;
            StopPress();

            if (Dragged != null)
            {
                Dragged();
            }
        }
    }

    private void OnLongPress()
    {
        // The flag is set even for an empty slot, so the next click is swallowed in that case too.
        _isLongPressed = true;
        if (ItemStack == null)
        {
            return;
        }

        if (LongPress != null)
        {
            LongPress(this);
        }
    }

    private void OnPressed(bool state)
    {
        // With no one listening for presses or long presses, press tracking is skipped.
        if (Pressed == null && LongPress == null)
        {
            return;
        }

        if (_isDragged)
        {
            _isDragged = false;
            return;
        }

        // A repeated state, such as the release that already came from a finished long press, is
        // ignored.
        if (state == _isPressed)
        {
            return;
        }

        _isPressed = state;

        if (ItemStack != null && Globals.IsSurvival)
        {
            if (_isPressed)
            {
                _startPressedTime = Time.time;
                // The progress bar starts at zero height and then grows in LongPressCoroutine.
                ProgressSprite.SetVector2Scale(ProgressSprite.width, 0);
                ProgressSprite.gameObject.SetActive(true);
                StartCoroutine(LongPressCoroutineName);
            }
            else
            {
                StopPress();
            }
        }

        if(Pressed == null)
        {
            return;
        }
        Pressed(this, state);
    }

    private void OnPressing(float progress)
    {
        if (ItemStack == null)
        {
            return;
        }

        if(Pressing != null)
        {
            Pressing(this, progress);
        }
    }
	
	void RefreshDurability()
	{
		if(ItemStack == null)
		{
		    return;
		}

		if(ItemStack.IsItemDamaged)
		{
			DurabilitySprite.gameObject.SetActive(true);
			// The bar width is the full width times the durability fraction, and its color goes by
			// that fraction: 30 of 100 gives 0.3, which is yellow. Below 0.2 is red, and 0.5 or
			// more is green.
			DurabilitySprite.SetVector2Scale(_initialDurabilitySpriteScaleX * ItemStack.ItemDurability / ItemStack.MaxDurability, DurabilitySprite.height);
			var durability = 1f * ItemStack.ItemDurability / ItemStack.MaxDurability;
			DurabilitySprite.color = durability < 0.2 ? Color.red : durability < 0.5 ? Color.yellow : Color.green;
		}
		else
		{
			DisableDurabilityProgress();
		}
    }

    public void SetCountLabelText(string text)
    {
		CountLbl.text = text;
		// The label is only reactivated when it is hidden, because the Count setter hides it for
		// counts of 0 or 1.
		if (!CountLbl.gameObject.activeSelf) 
		{
			CountLbl.gameObject.SetActive (true);
		}
    }

    private void StopPress()
    {
        _startPressedTime = 0;
        // The press fields are reset even when there is no progress sprite; only the bar and the
        // long-press coroutine depend on it.
        if (ProgressSprite != null)
        {
            ProgressSprite.gameObject.SetActive(false);
            StopCoroutine(LongPressCoroutineName);
        }
            
    }
}
