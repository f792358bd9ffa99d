/*
 * Animated 3D player preview for the UI. The armor models of each slot can be shown with a
 * material, a separate block helmet shows an item stack, and ItemGO shows the held item. Awake
 * maps each armor type to its model array and finds the "Model" child and its Animation. OnEnable
 * starts a walk loop with a back-and-forth turn, and OnDisable stops both. Init applies a skin
 * through the texture offset.
 */
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
using UpdateType = Holoville.HOTween.UpdateType;

public class PlayerIcon : MonoBehaviour
{
	private const string Walk = "Walk";

	public UISprite BackgroundOuter;

    private Transform _transform;
    public ItemGO BlockHelmet;

	//Armors:
    public ArmorModel[] Boots;
    public ArmorModel[] ChestPlate;
    public ArmorModel[] Helmet;
    public ArmorModel[] Leggins;

	private Animation _anim;
	private Vector3 _defaultItemGOPos;
    
    public ItemGO ItemGO;

    /// <summary>
    /// Filled in Awake with four armor types; a lookup of any other type throws.
    /// </summary>
    private readonly Dictionary<ItemArmor.ArmorType, ArmorModel[]> _armorModels = new Dictionary<ItemArmor.ArmorType, ArmorModel[]>();

	/// <summary>
	/// The sign flips on each Rotate, so the model swings between -20 and 20 degrees about y.
	/// </summary>
	private int _angle = -20;
    private readonly Vector3 _blockItemGOPos = new Vector3(-0.12f, -0.6f, -0.28f);

    public Vector2 Position { get { return transform.localPosition; } set { transform.localPosition = value; } }
    public Vector2 Scale { get { return transform.localScale; } set { transform.localScale = value; } }
    public Vector2 Size { get { return new Vector2(BackgroundOuter.width*Scale.x, BackgroundOuter.height*Scale.y); } }

    private void Awake()
    {
        _armorModels.Add(ItemArmor.ArmorType.Boots, Boots);
        _armorModels.Add(ItemArmor.ArmorType.Helmet, Helmet);
        _armorModels.Add(ItemArmor.ArmorType.ChestPlate, ChestPlate);
        _armorModels.Add(ItemArmor.ArmorType.Leggins, Leggins);


        _transform = transform.FindChild("Model").transform;
        _anim = _transform.GetComponentInChildren<Animation>();
        _anim[Walk].speed = 0.35f;
    }

    private void OnDisable()
    {
        HOTween.Kill(_transform);
        _anim.Stop();
    }

    void OnEnable()
    {
        WalkAnimation();
    }

    void Start ()
    {
        _defaultItemGOPos = ItemGO.transform.localPosition;

        var anchors = transform.GetComponentsInChildren<UIAnchor>();
        foreach (var uiAnchor in anchors)
        {
            // Anchor components are destroyed 0.5 seconds later rather than at once.
            Destroy(uiAnchor, 0.5f);
        }
    }

    public void Init(Skin skin)
    {
        var renderers = _transform.GetComponentsInChildren<Renderer>();

        var skinPosition = SkinHelper.GetSkin(skin);
        for (int i = 0, cnt = renderers.Length; i < cnt; i++)
        {
            // Every renderer under the model gets the same skin texture offset from SkinHelper.
            renderers[i].material.mainTextureOffset = skinPosition;
        }
    }

    public void RemoveArmor(ItemArmor.ArmorType armorType)
    {
        var meshRenderers = _armorModels[armorType];
        for (int i = 0; i < meshRenderers.Length; i++)
        {
            meshRenderers[i].gameObject.SetActive(false);
        }

        // The block helmet and the helmet models are never shown together, so removing the helmet
        // also hides the block helmet.
        if ((armorType == ItemArmor.ArmorType.Helmet) && BlockHelmet.gameObject.activeSelf)
        {
            BlockHelmet.gameObject.SetActive(false);
        }
    }

    public void WearArmor(ItemArmor.ArmorType armorType, ArmorMaterial.ArmorMaterialType armorMaterialType)
    {
        if ((armorType == ItemArmor.ArmorType.Helmet) && BlockHelmet.gameObject.activeSelf)
        {
            BlockHelmet.gameObject.SetActive(false);
        }

        var armor = _armorModels[armorType];

        foreach (var g in armor)
        {
            g.gameObject.SetActive(true);
            g.SetMaterial(armorMaterialType);
        }
    }

    /// <summary>
    /// Shows the block helmet and hides the helmet models. The stack is assigned on every call,
    /// even when the block helmet is already visible.
    /// </summary>
    public void WearArmor(ItemStack itemStack)
    {
        if (!BlockHelmet.gameObject.activeSelf)
        {
            BlockHelmet.gameObject.SetActive(true);

            var armor = _armorModels[ItemArmor.ArmorType.Helmet];

            for (int i = 0; i < armor.Length; i++)
            {
                armor[i].gameObject.SetActive(false);
            }
        }

        BlockHelmet.ItemStack = itemStack;
    }

    private void Rotate()
    {
        _angle *= -1;

        // Each 3-second tween ignores time scale, and on completion Rotate is called again on this
        // gameObject. The swing therefore repeats until OnDisable kills the tweens on _transform.
        HOTween.To(_transform, 3f, new TweenParms()
            .Prop("localRotation", new Vector3(_transform.localEulerAngles.x, _angle, _transform.localEulerAngles.z))
            .UpdateType(UpdateType.TimeScaleIndependentUpdate)
            .OnComplete(gameObject, "Rotate")
        );
    }


    private void WalkAnimation()
    {
        // Dividing by the time scale keeps the visible walk pace steady: a timeScale of 0.5 gives
        // a speed of 0.7.
        _anim[Walk].speed = 0.35f/Time.timeScale;

        if (!_anim.IsPlaying(Walk))
        {
            _anim.Play(Walk);
        }
        Rotate();
    }

    public void SetItemGO(ItemStack item)
    {
        if (item == null)
        {
            ItemGO.gameObject.SetActive(false);
            return;
        }

        ItemGO.gameObject.SetActive(true);

        ItemGO.ItemStack = item;

        // Blocks are shown at half scale at a fixed offset. Other items use the position stored in
        // Start, so Start must have run first.
        if (item.Item is ItemBlock)
        {
            ItemGO.transform.localScale = Vector3.one*0.5f;
            ItemGO.transform.localPosition = _blockItemGOPos;
        }
        else
        {
            ItemGO.transform.localScale = Vector3.one;
            ItemGO.transform.localPosition = _defaultItemGOPos;
        }
    }
}
