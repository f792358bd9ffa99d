/*
 * Shows two palettes side by side, with the player's main inventory on the left half and a chest's
 * contents on the right, and moves stacks between them. InitCoroutine sizes the backgrounds and
 * waits two frames. It then gives both palettes one cell size and an equal column count, places
 * them and their labels, and disables the window. Initialize stores the chest and fills both
 * palettes from it. MoveItem transfers items, rebuilds both palettes and raises NotifyChunkChanged
 * with the chest's chunk.
 */
using System;
using System.Collections;
using Assets.Scripts.Localizations;
using Assets.Scripts.Multiplayer;
using UnityEngine;
using Tools = Assets.Scripts.Tools;

public class ChestWnd : ToolboxWnd
{
    public Palette ChestPalette;
    public Palette InventoryPalette;

    public UILabel ChestLabel;

    public override Toolbox.WindowType WindowType { get { return Toolbox.WindowType.Chest; } }

    void Start()
    {
        Label.text = Language.Get("HelpWnd_INVENTORY");
        ChestLabel.text = Language.Get("COMMON_CHEST");
    }

    public IEnumerator InitCoroutine(Vector2 scale)
    {
        BackgroundOuter.SetVector2Scale(scale);
        BackgroundInner.SetVector2Scale(scale.x - Tools.Tools.BigMargin, scale.y - Tools.Tools.BigMargin);

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        Vector2 topStripScale = TopStrip.GetVector2Scale();
        Vector2 topStripPos = TopStrip.cachedTransform.localPosition;
        Vector2 backgroundInnerScale = BackgroundInner.GetVector2Scale();

        float uiPanelScaleY = backgroundInnerScale.y - (topStripScale.y + 2*Tools.Tools.SmallMargin);
        Vector2 availableSpace = new Vector2(backgroundInnerScale.x - 2*Tools.Tools.SmallMargin - Tools.Tools.BigMargin, uiPanelScaleY);
        int buttonsCount = InventoryPalette.ToolButtons.Count + ChestPalette.ToolButtons.Count;

        // Every button in both palettes gets an equal square share of the free area. The result is
        // assigned to both palettes only when it exceeds the inventory palette's current cell
        // size.
        float cellSize = Mathf.Sqrt((availableSpace.x * availableSpace.y)/buttonsCount);

        if (cellSize > InventoryPalette.CellSize)
        {
            InventoryPalette.CellSize = ChestPalette.CellSize = cellSize;
        }

        // Columns that fit the full width at the computed size, then split between the two
        // palettes. For example, 7 gives a remainder of 1 and 3 columns each.
        int itemsCount = Mathf.FloorToInt(availableSpace.x/cellSize);
        int remainder = itemsCount%2;
        itemsCount = Mathf.FloorToInt(itemsCount*0.5f);

        float topLeftCornerY = TopStrip.transform.localPosition.y - topStripScale.y;

        float palettePosY = topLeftCornerY - InventoryPalette.CellSize*0.5f - Tools.Tools.NGUIScreenResolution.y*0.01f;

        float additionalPadding = 0;
        // With an odd column count, both palettes shift right by a third of a cell into the
        // leftover column.
        if (remainder > 0)
        {
            additionalPadding = ChestPalette.CellSize*0.33f;
        }

        // The inventory palette starts at the top strip's left edge, and the chest palette starts
        // at its center.
        float inventoryPalettePosX = TopStrip.transform.localPosition.x - topStripScale.x*0.5f
                                   + Tools.Tools.BigMargin +  additionalPadding ;


        InventoryPalette.InitCoroutine(uiPanelScaleY, itemsCount, new Vector2(inventoryPalettePosX, palettePosY));

        float chestPalettePosX = TopStrip.transform.localPosition.x +  Tools.Tools.BigMargin + additionalPadding;


        ChestPalette.InitCoroutine(uiPanelScaleY, itemsCount, new Vector2(chestPalettePosX, palettePosY));

        // Each label's x is its palette's position plus half the palette's width minus half a
        // cell. Its y is the top strip's vertical middle.
        Label.cachedTransform.localPosition = new Vector2(InventoryPalette.transform.localPosition.x 
                                                                        + InventoryPalette.Size.x*0.5f - InventoryPalette.CellSize*0.5f,
                                                           topStripPos.y - topStripScale.y*0.5f);
        ChestLabel.cachedTransform.localPosition = new Vector2(ChestPalette.transform.localPosition.x 
                                                                        + ChestPalette.Size.x*0.5f - ChestPalette.CellSize*0.5f,
                                                           topStripPos.y - topStripScale.y*0.5f);

        DestroyAnchors(transform);
        Enabled = false;
    }

    private ChestTileEntity _chestTileEntity;

    public event Action<Chunk> NotifyChunkChanged;

    /// <summary>
    /// A null argument reuses the chest from an earlier call. The call throws only if no chest was
    /// ever given.
    /// </summary>
    public void Initialize(ChestTileEntity chestTileEntity = null)
    {
        if (chestTileEntity != null)
        {
            _chestTileEntity = chestTileEntity;
        }
        else if (_chestTileEntity == null)
        {
            throw new InvalidOperationException("ChestTileEntity must be provided!");
        }

         InitPalettes();
     }

    private void InitPalettes()
    {
        var playerItems = new System.Collections.Generic.List<ItemStack> ();

        foreach (var itemStack in InventoryPlayer.MainInventory)
        {
            if (itemStack != null)
            {
                playerItems.Add (itemStack);
            }
        }


        InitPalette(playerItems.ToArray(), InventoryPalette);
        InitPalette(_chestTileEntity.Contents, ChestPalette);
    }

    /// <summary>
    /// A true isInventoryPalette sends the stack to the chest. Otherwise a copy sized itemStackSize
    /// goes to the inventory, and the source drops by itemStackSize minus the copy's StackSize
    /// after the call. For example, moving 10 with the copy left at 3 takes 7 from the source.
    /// </summary>
    public void MoveItem(ItemStack itemStack, byte itemStackSize, bool isInventoryPalette)
    {
        bool adding = false;
        if (isInventoryPalette)
        {
            if (_chestTileEntity.AddItemStack(itemStack, itemStackSize))
            {
                adding = true;
            }
        }
        else
        {
            var itemStackCopy = itemStack.Copy();
            itemStackCopy.SetStackSize(itemStackSize);

			if (InventoryPlayer.AddItemStackToInventory(itemStackCopy))
			{
				adding = true;
				itemStack.DecreaseItemCount( (byte) ( itemStackSize - itemStackCopy.StackSize ) );
			}
		}

		// If nothing was added, the palettes are not rebuilt and no notification is sent.
		if (!adding)
        {
            return;
        }

        InventoryPlayer.CheckInventoryItems();
        _chestTileEntity.CheckInventoryItems();

        InitPalettes();

        DoNotifyChunkChanged();
    }

    private void DoNotifyChunkChanged()
    {
        if (NotifyChunkChanged != null)
        {
            NotifyChunkChanged(_chestTileEntity.Chunk);
        }
    }
}
