/*
 * Lays out and drives an armor window: a player preview, a column of worn-armor slot icons, and a
 * palette of carried armor items beside them. InitCoroutine sizes the backgrounds and waits a
 * frame so the sizes can be read back. It then places the three parts and disables the window.
 * Initialize copies the worn armor onto the preview and slot icons and fills the palette. SetArmor
 * equips one item from a stack, and ClearArmorIcon takes a worn piece back into the inventory.
 * Items whose id equals AntiGravityMatrixItemId go to PlayerIcon.WearArmor(ItemStack) rather than
 * the armor-type overload.
 */
using System;
using System.Collections;
using System.Linq;
using Assets.Scripts.Multiplayer;
using UnityEngine;
using Tools = Assets.Scripts.Tools;

public class ArmorWnd : ToolboxWnd
{
    private const int AntiGravityMatrixItemId = 86;

    public Palette Palette;
    public PlayerIcon PlayerIcon;
    public ArmorIcons ArmorIcons;

    public override Toolbox.WindowType WindowType { get { return Toolbox.WindowType.Armor; } }

    public IEnumerator InitCoroutine(Vector2 scale, int maxItems)
    {
        PlayerIcon.Init((Skin) OptionsStorage.Skin);

        BackgroundOuter.SetVector2Scale(scale);
        BackgroundInner.SetVector2Scale(new Vector2(scale.x - Tools.Tools.BigMargin, scale.y - Tools.Tools.BigMargin));

        // The scales set just above are read back below, so the end of the frame is awaited first.
        yield return new WaitForEndOfFrame();

        Vector2 backgroundInnerScale = BackgroundInner.GetVector2Scale();
        Vector2 topStripScale = TopStrip.GetVector2Scale();


        float leftSectionSizeX = PlayerIcon.Size.x + ArmorIcons.Size.x + 3 * Tools.Tools.SmallMargin;
        float freeWidth = scale.x - (leftSectionSizeX + Tools.Tools.SmallMargin);

        float uiPanelScaleY = backgroundInnerScale.y - (topStripScale.y + 2 * Tools.Tools.SmallMargin);

        Vector2 availableSpace = new Vector2(freeWidth, uiPanelScaleY);

        // Each button gets an equal share of the free area as a square: 600x400 of space with 24
        // buttons gives sqrt(10000) = 100. The palette's cell size is only ever raised by this,
        // never lowered.
        float cellSize = Mathf.Sqrt((availableSpace.x * availableSpace.y) / Palette.ToolButtons.Count);
        if (cellSize > Palette.CellSize)
        {
            Palette.CellSize = cellSize;
        }
        // Columns that fit the free width; with 600 of width and a cell size of 100 this is 6.
        int horizontalItemsCount = Mathf.FloorToInt(availableSpace.x / Palette.CellSize);

        float freeHeightOuter = BackgroundOuter.height - topStripScale.y;
        PlayerIcon.Position = new Vector2(-backgroundInnerScale.x * 0.5f + Tools.Tools.SmallMargin + PlayerIcon.Size.x * 0.5f,
                                                  freeHeightOuter*0.5f);

        float freeHeightInner = BackgroundOuter.height - topStripScale.y - Tools.Tools.BigMargin*0.5f;
        ArmorIcons.ScaleY = (int) (freeHeightInner - (2 * Tools.Tools.SmallMargin));
        ArmorIcons.Position = new Vector2(PlayerIcon.Position.x + Tools.Tools.SmallMargin + PlayerIcon.Size.x * 0.5f,
                                          freeHeightOuter * 0.5f);

        float palettesPosY = freeHeightOuter - Tools.Tools.SmallMargin - Palette.CellSize * 0.5f;

        // When not even one column fits, the player icon is scaled by the ratio of the width that
        // remains after one cell, three margins and the scroll bars to the current left-section
        // width. The column count is then recomputed.
        if (horizontalItemsCount < 1)
        {
            float freeWidthForRightSection = backgroundInnerScale.x - Palette.CellSize - 3 * Tools.Tools.SmallMargin -
                                             Palette.ScrollBarsXScale;
            float rightSectionScale = freeWidthForRightSection/leftSectionSizeX;
            PlayerIcon.Scale *= rightSectionScale;
            leftSectionSizeX *= rightSectionScale;
            freeWidth = scale.x - (leftSectionSizeX + Tools.Tools.SmallMargin);
            horizontalItemsCount = Mathf.FloorToInt(freeWidth/Palette.CellSize);
        }

        float leftItemsSize = Tools.Tools.BigMargin + PlayerIcon.Size.x + Tools.Tools.SmallMargin + ArmorIcons.Size.x;
        float palettesSizeX = horizontalItemsCount*Palette.CellSize + Tools.Tools.BigMargin + Palette.ScrollBarScale.x;
        // Centers the palette horizontally in coordinates centered on the window: half the
        // difference between the left items' width and the palette's width.
        float palettesPosX = (leftItemsSize - palettesSizeX)*0.5f;

        Palette.InitCoroutine(uiPanelScaleY, horizontalItemsCount, new Vector2(palettesPosX, palettesPosY));

        // After one more frame, anchors under this window are destroyed and the window is hidden
        // until shown.
        yield return null;

        DestroyAnchors(transform);
        
        Enabled = false;
    }


    public void Initialize()
    {
        PlayerIcon.SetItemGO(InventoryPlayer.CurrentItem);


        // For empty slots the index i is cast to an ArmorType, so the ArmorContents order must
        // match the enum's values.
        for (int i = 0; i < InventoryPlayer.ArmorContents.Length; i++)
        {
            ItemStack armour = InventoryPlayer.ArmorContents[i];
            if (armour == null)
            {
                var armorType = (ItemArmor.ArmorType) (byte) i;
                ClearArmorIcon(armorType);
            }
            else
            {
                ItemArmor.ArmorType armorType = InventoryPlayer.GetArmorType(armour.Item);
                if (armour.Item.Id == AntiGravityMatrixItemId)
                {
                    PlayerIcon.WearArmor(armour);
                }
                else
                {
                    PlayerIcon.WearArmor(armorType, ((ItemArmor)armour.Item).Material.Type);
                }

                ArmorIcons.SetArmor(armour, GetAtlasFunc(armour), armorType);
            }
        }

        // The palette receives every non-null inventory stack that is ItemArmor or carries the
        // special id.
        var playerArmorItems = InventoryPlayer.Contents.Where(c => c != null &&
                                                                   (c.Item is ItemArmor ||
                                                                    c.Item.Id == AntiGravityMatrixItemId)).ToArray();


        InitPalette(playerArmorItems, Palette);
    }

    /// <summary>
    /// Equips one item from itemStack: it updates the preview and slot icon, gives a one-item copy
    /// to the worn armor, takes one from the source stack and runs CheckInventoryItems. Items
    /// without the special id must be ItemArmor, or the cast on the preview call fails.
    /// </summary>
    public void SetArmor(ItemStack itemStack)
    {
        ItemArmor.ArmorType armorType = InventoryPlayer.GetArmorType(itemStack.Item);

        if (itemStack.Item.Id == AntiGravityMatrixItemId)
        {
            PlayerIcon.WearArmor(itemStack);
        }
        else
        {
            PlayerIcon.WearArmor(armorType, ((ItemArmor) itemStack.Item).Material.Type);
        }

        ArmorIcons.SetArmor(itemStack, GetAtlasFunc(itemStack), armorType);


        ItemStack newItemStack = itemStack.Copy();
        newItemStack.SetStackSize(1);
        InventoryPlayer.WearArmor(newItemStack);
        itemStack.DecreaseItemCount(1);
        InventoryPlayer.CheckInventoryItems();
    }

    /// <summary>
    /// When the inventory cannot take the stack back, nothing changes and the piece stays worn.
    /// </summary>
    public void ClearArmorIcon(ToolBtn toolBtn)
    {
        if (!InventoryPlayer.CanPutToInventory(toolBtn.ItemStack))
        {
            return;
        }

        var itemStack = toolBtn.ItemStack;
        var armorType = InventoryPlayer.GetArmorType(itemStack.Item);


        InventoryPlayer.RemoveArmor(itemStack, armorType);
        ClearArmorIcon(armorType);
    }

    /// <summary>
    /// Clears only the visuals and leaves the inventory untouched. Initialize uses it for empty
    /// slots, and the ToolBtn overload uses it after RemoveArmor.
    /// </summary>
    public void ClearArmorIcon(ItemArmor.ArmorType armorType)
    {
        PlayerIcon.RemoveArmor(armorType);
        ArmorIcons.ClearIcon(armorType);
    }
}
