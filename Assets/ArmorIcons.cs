/*
 * Drives a panel of four armor slot buttons. Awake binds each armor type to a fixed child button
 * and forwards any button click to IconClicked subscribers. SetArmor fills a slot and hides its
 * placeholder background icon, and ClearIcon empties a slot and shows the placeholder again.
 * ScaleY stretches the frame to a requested height, and Size reports the panel bounds.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Multiplayer;
using UnityEngine;

public class ArmorIcons : MonoBehaviour
{
    public UISprite Frame;
    public UISprite FrameCorner;
    public Transform Icons;

    private Vector2? _size;
    private readonly Dictionary<ItemArmor.ArmorType, ToolBtn> _icons = new Dictionary<ItemArmor.ArmorType, ToolBtn>();

    public event Action<ToolBtn> IconClicked;

    public Vector2 Position
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    public int ScaleY
    {
        set
        {
            // The two corners take up part of the requested height, so the frame gets the rest: a
            // value of 200 with 10-high corners gives a 180-high frame.
            float frameScaleY = value - FrameCorner.height * 2;
            Frame.SetVector2Scale(Frame.width, frameScaleY);

            // Icons is moved up by half its own bounds height, whatever value was set.
            var iconsScaleY = NGUIMath.CalculateRelativeWidgetBounds(Icons).size.y;
            Icons.localPosition = new Vector2(Icons.localPosition.x, iconsScaleY * 0.5f);
        }
    }

    public Vector2 Size
    {
        // The bounds are measured on the first read and cached, so later layout changes do not
        // change the result.
        get { return _size ?? (_size = (Vector2)NGUIMath.CalculateRelativeWidgetBounds(transform).size).Value; }
    }

    protected virtual void OnIconClicked(ToolBtn toolBtn)
    {
        if (IconClicked != null)
        {
            IconClicked(toolBtn);
        }
    }

    private void Awake()
    {
        // Each type maps to exactly one child button, and a missing child path makes this line
        // fail. SetArmor and ClearIcon(type) rely on these four keys.
        _icons.Add(ItemArmor.ArmorType.Helmet, transform.FindChild("Icons/0.HelmetBtn").GetComponent<ToolBtn>());
        _icons.Add(ItemArmor.ArmorType.ChestPlate, transform.FindChild("Icons/1.ChestPlateBtn").GetComponent<ToolBtn>());
        _icons.Add(ItemArmor.ArmorType.Leggins, transform.FindChild("Icons/2.LeggingsBtn").GetComponent<ToolBtn>());
        _icons.Add(ItemArmor.ArmorType.Boots, transform.FindChild("Icons/3.BootsBtn").GetComponent<ToolBtn>());
        
        foreach (var icon in _icons)
        {
            icon.Value.Clicked += IconOnClicked;
        }
    }

    private void IconOnClicked(ToolBtn toolBtn)
    {
        OnIconClicked(toolBtn);
    }

    public void SetArmor(ItemStack itemStack, UIAtlas atlas, ItemArmor.ArmorType armorType)
    {
        _icons[armorType].Init(itemStack, atlas);
        // Hiding the placeholder keeps it from showing under the real item; ClearIcon turns it
        // back on.
        _icons[armorType].transform.FindChild("BackgroundIcon").gameObject.SetActive(false);
    }

    public void ClearIcon(ToolBtn toolBtn)
    {
        toolBtn.Clear();
        toolBtn.transform.FindChild("BackgroundIcon").gameObject.SetActive(true);
    }

    public void ClearIcon(ItemArmor.ArmorType type)
    {
        ClearIcon(_icons[type]);
    }
}
