/*
 * Builds the inventory window on top of ToolboxWnd. Start sets localized texts; in survival mode
 * it also wires the Armor and Craft buttons, and otherwise it destroys them. InitCoroutine scales
 * the backgrounds, waits a frame, and then reads them back. From those sizes it derives the
 * palette's cell size and column count and passes them to Palette. It ends with the window
 * disabled. Initialize fills the palette from the player's inventory slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Localizations;
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Tools;
using UnityEngine;

public class InventoryWnd : ToolboxWnd 
{
    public Palette Palette;
    public UIButtonAdv ArmorButton;
    public UIButtonAdv CraftButton;
    public event Action ArmorButtonClicked;
    public event Action CraftButtonClicked;

    private void OnArmorButtonClicked()
    {
        Audio.PlayButtonClick();
        if (ArmorButtonClicked != null)
        {
            ArmorButtonClicked();
        }
    }

    private void OnCraftButtonClicked()
    {
        if (CraftButtonClicked != null)
        {
            CraftButtonClicked();
        }
    }

    public override Toolbox.WindowType WindowType
    {
        get { return Toolbox.WindowType.Inventory; }
    }

    private void Start()
    {
        Label.text = Language.Get("HelpWnd_INVENTORY");
        if (Globals.IsSurvival)
        {
            ArmorButton.Text = Language.Get("Game_ARMOR");
            CraftButton.Text = Language.Get("Game_CRAFT");
            ArmorButton.Clicked += OnArmorButtonClicked;
            CraftButton.Clicked += OnCraftButtonClicked;
        }
        else
        {
            // Outside survival both buttons are gone, and later code reads them only under
            // Globals.IsSurvival.
            Destroy(ArmorButton.gameObject);
            Destroy(CraftButton.gameObject);
        }
    }

    public IEnumerator InitCoroutine(Vector2 scale)
    {
        BackgroundOuter.SetVector2Scale(scale);
        // The inner background is inset by SmallMargin on every side.
        BackgroundInner.SetVector2Scale(scale.x - Tools.SmallMargin*2, scale.y - Tools.SmallMargin*2);

        // TopStrip and BackgroundInner sizes are read only after this wait, one frame after the
        // scales above were set.
        yield return new WaitForEndOfFrame();

        Vector2 topStripScale = TopStrip.GetVector2Scale();
        Vector3 bgInnerScale = BackgroundInner.GetVector2Scale();
        // The palette height is the inner height minus the top strip and two margins. In survival
        // it also loses one button row plus a margin.
        var paletteH = bgInnerScale.y - (topStripScale.y + Tools.SmallMargin*2);
        if (Globals.IsSurvival)
        {
            paletteH -= ArmorButton.Scale.y + Tools.SmallMargin;
        }
        var paletteScale = new Vector2(bgInnerScale.x - Tools.SmallMargin*2, paletteH);
        // Area per button, whose square root is the side of a square cell that fills the area. For
        // example, 400x300 with 12 buttons gives 10000 per cell and a side of 100. The cell size
        // can only grow here, never drop below Palette.CellSize.
        var perCell = paletteScale.x*paletteScale.y/Palette.ToolButtons.Count;
        var reqCellSize = Mathf.Sqrt(perCell);
        if (reqCellSize > Palette.CellSize)
        {
            Palette.CellSize = reqCellSize;
        }
        // Columns are the whole number of cells that fit. A width of 400 with cell 110 gives
        // floor(3.6) = 3 columns and a row width of 330.
        var perItemsX = Mathf.FloorToInt(paletteScale.x / Palette.CellSize);
        var eachItemScaleX = Palette.CellSize*perItemsX;

        var topStripLocalPosition = TopStrip.transform.localPosition;

        if (Globals.IsSurvival)
        {
            // The two buttons share the width left after three big margins (left, middle and
            // right), rounded down.
            var buttonW = Mathf.FloorToInt((scale.x - Tools.BigMargin*3)*0.5f);
            var size = new Vector2(buttonW, ArmorButton.Scale.y);
            CraftButton.Scale = ArmorButton.Scale = size;
            var armorButtonLocalPosY = topStripLocalPosition.y - topStripScale.y - Tools.SmallMargin - ArmorButton.Scale.y*0.5f;
            // Armor is aligned to the strip's left edge and Craft to its right edge, each inset by
            // BigMargin. Both are centred one small margin below the strip.
            ArmorButton.Position = new Vector2(topStripLocalPosition.x - topStripScale.x*0.5f + Tools.BigMargin + ArmorButton.Scale.x*0.5f, armorButtonLocalPosY);
            CraftButton.Position = new Vector2(topStripLocalPosition.x + topStripScale.x*0.5f - Tools.BigMargin - ArmorButton.Scale.x*0.5f, armorButtonLocalPosY);
        }
        var palettesLocalPosY =  Globals.IsSurvival ? ArmorButton.BottomLeftPos.y : topStripLocalPosition.y - topStripScale.y;
        var palettesPos = new Vector2(-eachItemScaleX*0.5f, palettesLocalPosY - Palette.CellSize*0.5f - Tools.NGUIScreenResolution.y*0.01f); 
        // True when the rows needed exceed the height. For example, 14 items at 4 per line make 4
        // rows, and 4 × 100 = 400 > 300. The palette is then moved left by half of the margin plus
        // scroll bar width, so grid and bar stay centred together.
        var isBiggerThanOneLine = Mathf.CeilToInt(paletteScale.y) < Palette.CellSize*Mathf.CeilToInt((float)Palette.Items.transform.childCount/(float)perItemsX);
        var palettesPosX = isBiggerThanOneLine ? -eachItemScaleX*0.5f - (Tools.BigMargin + Palette.ScrollBar.foregroundWidget.width)*0.5f : -eachItemScaleX*0.5f;
        Palette.InitCoroutine(paletteScale.y, perItemsX, new Vector2(palettesPosX, palettesPos.y)); 
        Palette.Reset();

        yield return null;
        // After one more frame the window is hidden until enabled elsewhere.
        DestroyAnchors(transform);
        Enabled = false;
    }

    public void Initialize()
    {
        List<ItemStack> itemStacks = new List<ItemStack>();
        for (int i = 0; i < InventoryPlayer.Contents.Length; i++)
        {
            ItemStack item = InventoryPlayer.Contents[i];
            // Empty slots are skipped. Items without a BlockSet entry are kept; items whose entry
            // sets DontAddToPalete are left out.
            if (item != null)
            {
                if (BlockSet.Instance[item.ItemId] == null || (!BlockSet.Instance[item.ItemId].DontAddToPalete))
                {
                    itemStacks.Add(item);
                }
            }
        }
        InitPalette(itemStacks.ToArray(), Palette);
    }
}
