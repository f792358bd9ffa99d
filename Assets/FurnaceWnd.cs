/*
 * Window for one furnace block: Source, Fuel and Result slots, a palette of suitable inventory
 * items, and a progress arrow and fire icon driven by the furnace's events. Initialize binds a
 * FurnaceTileEntity, subscribes to its burn-time and smelt-state events and fills the slots;
 * hiding the window unsubscribes them. Clicking Source or Fuel selects that slot and refills the
 * palette with matching items, and SetSourceOrFuel moves items from a palette stack into the
 * selected slot. Every change to the slots raises NotifyChunkChanged with the furnace's chunk.
 * InitCoroutine lays out the sections first, then hides the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Localizations;
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Tools;
using UnityEngine;

[RequireComponent(typeof(Palette))]
public class FurnaceWnd : ToolboxWnd
{
    public FireIcon FireIcon;
    public ToolBtn Fuel;
    public Palette Palette;
    public ProgressArrow ProgressArrow;
    public ToolBtn Result;
    public Transform RightSection;
    public CraftDescriptionSection Description;
    public ToolBtn Source;

    /// <summary>
    /// Tells ToolButtonOnClicked which slot was clicked.
    /// </summary>
    private enum ToolBtnType {
        Source,
        Fuel,
        Result
    }

    /// <summary>
    /// Null until Initialize receives one; most methods read it without a null check.
    /// </summary>
    private FurnaceTileEntity _furnaceTileEntity;

    public event Action<Chunk> NotifyChunkChanged;

    public override bool Enabled
    {
        get
        {
            return base.Enabled;
        }
        set
        {
            // Unsubscribes before hiding so a hidden window stops reacting to the furnace; showing
            // it does not resubscribe, Initialize does.
            if (!value)
            {
                UnsubscribeOnEvent();
            }

            base.Enabled = value;
        }
    }

    /// <summary>
    /// Reads and writes the furnace's Source when the Source slot is selected, otherwise its Fuel,
    /// including when neither slot is selected.
    /// </summary>
    private ItemStack SelectedFurnaceItem
    {
        get { return Source.Selected ? _furnaceTileEntity.Source : _furnaceTileEntity.Fuel; }
        set
        {
            if (Source.Selected)
            {
                _furnaceTileEntity.Source = value;
            }
            else
            {
                _furnaceTileEntity.Fuel = value;
            }
        }
    }

    public override Toolbox.WindowType WindowType
    {
        get { return Toolbox.WindowType.Furnace; }
    }

    protected override void Awake()
    {
        // The Result slot's click handler is not attached here; RefreshFurnace attaches it only
        // while a result exists.
        Fuel.Clicked += btn => ToolButtonOnClicked(ToolBtnType.Fuel);
        Source.Clicked += btn => ToolButtonOnClicked(ToolBtnType.Source);
        Label.text = Language.Get("Common_Furnace");
        base.Awake();
    }

    public IEnumerator InitCoroutine(Vector2 scale, int maxItems)
    {
        BackgroundOuter.SetVector2Scale(scale);
        BackgroundInner.SetVector2Scale(scale.x - Tools.BigMargin, scale.y - Tools.BigMargin);

        // Waits for the end of the frame so the resized backgrounds can be read back.
        yield return new WaitForEndOfFrame();

        var topStripScale = TopStrip.GetVector2Scale();
        var backgroundInnerScale = BackgroundInner.GetVector2Scale();

        // Height of the content area: inner height minus the top strip and two small margins.
        var uiPanelScaleY = backgroundInnerScale.y - (topStripScale.y + 2 * Tools.SmallMargin);

        var bounds = NGUIMath.CalculateRelativeWidgetBounds(RightSection.transform);
        var rightSectionSize = bounds.size;

        // Scales the right section to 60% of the content height, e.g. content 500 and section
        // height 150 give factor 2 and a 300-high section.
        var multiplayer = uiPanelScaleY * 0.6f / rightSectionSize.y;
        RightSection.transform.localScale *= multiplayer;
        rightSectionSize *= multiplayer;

        var availableSpace = new Vector2(backgroundInnerScale.x - (2 * Tools.SmallMargin + rightSectionSize.x + Tools.BigMargin + Palette.ScrollBarScale.x), uiPanelScaleY);
        // Side of a square cell such that all palette buttons fill the free area, e.g. 400 x 300
        // with 12 buttons gives sqrt(10000) = 100.
        var cellSize = Mathf.Sqrt(availableSpace.x * availableSpace.y / Palette.ToolButtons.Count);

        // The palette's cell size is only ever raised here; a smaller result falls back to the
        // current size.
        if (cellSize > Palette.CellSize)
        {
            Palette.CellSize = Palette.CellSize = cellSize;
        }
        else
        {
            cellSize = Palette.CellSize;
        }

        // Number of columns that fit across the free width.
        var itemsCount = Mathf.FloorToInt(availableSpace.x / cellSize);

        RightSection.localPosition = new Vector2(backgroundInnerScale.x * 0.5f - Tools.SmallMargin, (BackgroundInner.height + Tools.BigMargin - topStripScale.y) * 0.5f);

        var palettesPosY = RightSection.transform.localPosition.y + (uiPanelScaleY - Palette.CellSize + Tools.SmallMargin) * 0.5f;

        // When not even one column fits, the right section is scaled down to leave room for one
        // cell, three margins and the scroll bars, and the columns are counted again.
        if (itemsCount < 1)
        {
            var freeWidthForRightSection = backgroundInnerScale.x - Palette.CellSize - 3 * Tools.SmallMargin - Palette.ScrollBarsXScale;
            var rightSectionScale = freeWidthForRightSection / rightSectionSize.x;
            RightSection.transform.localScale *= rightSectionScale;
            rightSectionSize.x *= rightSectionScale;
            availableSpace = new Vector2(scale.x - (rightSectionSize.x + Tools.SmallMargin), availableSpace.y);
            itemsCount = Mathf.FloorToInt(availableSpace.x / Palette.CellSize);
        }

        var fuelLocalPosition = Fuel.transform.localPosition;         
        // The description takes half of the height left under the right section, less two margins,
        // and is moved into the right section just under the Fuel slot, left-aligned with it.
        Description.Scale = new Vector2(rightSectionSize.x, (BackgroundInner.height + Tools.BigMargin - topStripScale.y - rightSectionSize.y) * 0.5f - 2 * Tools.SmallMargin);
        Description.transform.parent = RightSection;
        Description.transform.localPosition = new Vector2(fuelLocalPosition.x - Fuel.Scale.x * 0.5f, fuelLocalPosition.y - Fuel.Scale.y * 0.5f - Tools.SmallMargin);
        Description.Background.enabled = false;
        Description.Text = string.Empty;

        var palettesPosX = -backgroundInnerScale.x * 0.5f + Tools.SmallMargin;
        Palette.InitCoroutine(uiPanelScaleY, itemsCount, new Vector2(palettesPosX, palettesPosY));

        yield return null;
        DestroyAnchors(transform);
        Enabled = false;
    }

    public void InitPalette()
    {
        // Source items when the Source slot is selected, otherwise fuel items.
        InitPalette(GetItemList(Source.Selected), Palette);
    }

    /// <summary>
    /// Scans every main inventory slot and keeps those the furnace accepts as source or as fuel, in
    /// inventory order.
    /// </summary>
    private static ItemStack[] GetItemList(bool isForSource)
    {
        var itemList = new List<ItemStack>();

        for (int index = 0; index < InventoryPlayer.MainInventory.Length; index++)
        {
            var itemStack = InventoryPlayer[index];

            if (isForSource ? FurnaceFactory.Instance.ItemIsSource(itemStack) : FurnaceFactory.ItemIsFuel(itemStack))
            {
                itemList.Add(itemStack);
            }
        }

        return itemList.ToArray();
    }

    /// <summary>
    /// Given an entity, binds it, selects Source, clears Result and the description, subscribes to
    /// its events and shows its slots and progress at once. Without one, the already bound entity
    /// is kept and an exception is thrown if there is none. The palette is rebuilt in both cases.
    /// </summary>
    public void Initialize(FurnaceTileEntity furnaceTileEntity = null)
    {
        if (furnaceTileEntity != null)
        {
            _furnaceTileEntity = furnaceTileEntity;
            RemoveAllSelections();
            Source.Selected = true;
            Result.Clear();
            Description.Text = string.Empty;
            SubscribeOnEvent();
            RefreshFurnace();
            OnChangeBurnTime(_furnaceTileEntity.FurnaceBurnTime, _furnaceTileEntity.CurrentItemBurnTime, _furnaceTileEntity.FurnaceCookTime);
        }
        else if (_furnaceTileEntity == null)
        {
            throw new InvalidOperationException("FurnaceTileEntity must be provided!");  
        }
        
        InitPalette();
    }

    public void OnChangeBurnTime(int furnaceBurnTime, int currentItemBurnTime, int furnaceCookTime)
    {
        // A burn time of 0 or less resets both indicators to their initial size.
        if (furnaceBurnTime > 0)
        {
            // A cook time of 200 gives 0 and 0 gives 1; e.g. 50 gives (200 - 50) / 200 = 0.75.
            float cookProgress = (200 - furnaceCookTime) / 200f;
            ProgressArrow.SetProgress(cookProgress);
            // Remaining fraction of the current item's burn, e.g. 300 of 1200 gives 0.25.
            var fireProgress = (float)furnaceBurnTime / (float)currentItemBurnTime;
            FireIcon.SetProgress(fireProgress);
        }
        else
        {
            FireIcon.Reset();
            ProgressArrow.Reset();
        }

    }

    /// <summary>
    /// A named method so it can be removed with -=, which a lambda could not be.
    /// </summary>
    private void OnResultOnClicked(ToolBtn obj)
    {
        ToolButtonOnClicked(ToolBtnType.Result);
    }

    public void OnSmeltChangeState()
    {
        RefreshFurnace();
        DoNotifyChunkChanged();
    }

    /// <summary>
    /// Copies the furnace's three stacks into the slots; an empty or zero-sized stack clears its
    /// slot.
    /// </summary>
    private void RefreshFurnace()
    {
        if (_furnaceTileEntity.Source == null || _furnaceTileEntity.Source.StackSize == 0)
        {
            Source.Clear();
        }
        else
        {
            Source.Init(_furnaceTileEntity.Source, GetAtlasFunc(_furnaceTileEntity.Source), _furnaceTileEntity.Source.StackSize, 1f);

            // While no result exists, Result previews the smelting output of the source with 0.33
            // as the last argument instead of 1, and the description shows that recipe.
            if (_furnaceTileEntity.Source != null && _furnaceTileEntity.Result == null)
            {
                var craftingResult = FurnaceFactory.Instance.GetSmeltingResult(_furnaceTileEntity.Source);
                Result.Init(craftingResult, GetAtlasFunc(craftingResult), craftingResult.StackSize, 0.33f);

                Description.Text = FurnaceFactory.Instance.GetSmeltingRecipe(_furnaceTileEntity.Source).Description;
            }
        }

        if (_furnaceTileEntity.Fuel == null || _furnaceTileEntity.Fuel.StackSize == 0)
        {
            Fuel.Clear();
        }
        else
        {
            Fuel.Init(_furnaceTileEntity.Fuel, GetAtlasFunc(_furnaceTileEntity.Fuel), _furnaceTileEntity.Fuel.StackSize, 1f);
        }

        if (_furnaceTileEntity.Result != null)
        {
            // Removing before adding keeps a single registration however often the furnace is
            // refreshed.
            Result.Clicked -= OnResultOnClicked;
            Result.Clicked += OnResultOnClicked;
            Result.Init(_furnaceTileEntity.Result, GetAtlasFunc(_furnaceTileEntity.Result), _furnaceTileEntity.Result.StackSize, 1f);

            Description.Text = FurnaceFactory.Instance.GetDescriptionRecipe(_furnaceTileEntity.Result.ItemId);
        }
        else
        {
            Result.Clicked -= OnResultOnClicked;
        }
    }

    private void RemoveAllSelections()
    {
        Source.Selected = false;
        Fuel.Selected = false;
    }

    /// <summary>
    /// Moves count items from the given stack into the selected slot. A different item is refused
    /// for Fuel whenever fuel is present, and for Source only while the furnace is burning. An
    /// empty slot takes a copy sized to count; the same item id is topped up to MaxStackSize, e.g.
    /// max 64, slot 60 and count 10 move 4; a different item sends the old stack back to the
    /// inventory and takes a copy. The given stack is reduced only when the slot actually changed.
    /// </summary>
    public void SetSourceOrFuel(ItemStack itemStack, byte count = 1)
    {
        bool isChanged = false;

        if (Source.Selected && _furnaceTileEntity.Source != null && !_furnaceTileEntity.Source.IsItemEqual(itemStack) && _furnaceTileEntity.IsBurning)
        {
            return;
        }

        if (Fuel.Selected && _furnaceTileEntity.Fuel != null && !_furnaceTileEntity.Fuel.IsItemEqual(itemStack))
        {
            return;
        }

        var copyItemStack = itemStack.Copy();

        if (SelectedFurnaceItem == null)
        {
            copyItemStack.SetStackSize(count);
            SelectedFurnaceItem = copyItemStack;
            isChanged = true;
        }
        else if (SelectedFurnaceItem.ItemId == itemStack.ItemId)
        {
            var prevStackSize = SelectedFurnaceItem.StackSize;

            // A full stack clamps count to 0, so nothing is added and isChanged stays false.
            if (count + SelectedFurnaceItem.StackSize > SelectedFurnaceItem.MaxStackSize)
                count = (byte)(SelectedFurnaceItem.MaxStackSize - SelectedFurnaceItem.StackSize);

            SelectedFurnaceItem.IncreaseItemCount(count);

            if (prevStackSize != SelectedFurnaceItem.StackSize)
            {
                isChanged = true;
            }
        }
        else
        {
            copyItemStack.SetStackSize(count);
            InventoryPlayer.AddItemStackToInventory(SelectedFurnaceItem);
            SelectedFurnaceItem = copyItemStack;
            isChanged = true;
        }

        if (isChanged)
        {
            itemStack.DecreaseItemCount(count);
        }

        if (Source.Selected)
        {
            Source.Init(SelectedFurnaceItem, GetAtlasFunc(itemStack), SelectedFurnaceItem.StackSize, 1f);

            // Without a real result, Result previews the smelting output with a count of 0.
            if (_furnaceTileEntity.Result == null)
            {
                var craftingResult = FurnaceFactory.Instance.GetSmeltingResult(_furnaceTileEntity.Source);
                Result.Init(craftingResult, GetAtlasFunc(craftingResult), 0, 0.33f);

                Description.Text = FurnaceFactory.Instance.GetSmeltingRecipe(_furnaceTileEntity.Source).Description;
            }
            else
            {
                Result.Init(_furnaceTileEntity.Result, GetAtlasFunc(_furnaceTileEntity.Result), _furnaceTileEntity.Result.StackSize, 1f);
            }

        }
        else if (_furnaceTileEntity.Fuel != null)
        {
            Fuel.Init(_furnaceTileEntity.Fuel, GetAtlasFunc(itemStack), _furnaceTileEntity.Fuel.StackSize, 1f);
        }

        // Raised even when nothing changed.
        DoNotifyChunkChanged();
    }

    private void SubscribeOnEvent()
    {
        if (_furnaceTileEntity != null)
        {
            _furnaceTileEntity.NotifyChangeBurnTime += OnChangeBurnTime;
            _furnaceTileEntity.NotifySmeltChangeState += OnSmeltChangeState;
        }
        else
        {
            Logger.LogWarning("This should not be");
        }
    }

    /// <summary>
    /// A first click on Source or Fuel only selects it; a click on the already selected, filled
    /// slot also returns its stack to the inventory and empties it. Clicking Result takes the
    /// result into the inventory and reselects Source. The inventory is checked after every case.
    /// </summary>
    private void ToolButtonOnClicked(ToolBtnType result)
    {
        switch (result)
        {
            case ToolBtnType.Source:
                if (Source.ItemStack != null && Source.Selected)
                {
                    InventoryPlayer.AddItemStackToInventory(_furnaceTileEntity.Source);
                    _furnaceTileEntity.Source = null;
                    Source.Clear();

                    // The Result preview is cleared with the source, but a real result is kept.
                    if (_furnaceTileEntity.Result == null)
                    {
                        Result.Clear();
                        Description.Text = string.Empty;
                    }
                }
                RemoveAllSelections();
                Source.Selected = true;
                InitPalette();
                break;
            case ToolBtnType.Fuel:
                if (Fuel.ItemStack != null && Fuel.Selected)
                {
                    InventoryPlayer.AddItemStackToInventory(_furnaceTileEntity.Fuel);
                    _furnaceTileEntity.Fuel = null;
                    Fuel.Clear();
                }
                RemoveAllSelections();
                Fuel.Selected = true;
                InitPalette();
                break;
            case ToolBtnType.Result:
                if (_furnaceTileEntity.Result != null)
                {
                    InventoryPlayer.AddItemStackToInventory(_furnaceTileEntity.Result);
                    _furnaceTileEntity.Result = null;
                    Result.Clear();

                    // Refreshes so a preview of the remaining source replaces the taken result.
                    RefreshFurnace();
                    DoNotifyChunkChanged();

                    RemoveAllSelections();
                    Source.Selected = true;
                    if (Source.ItemStack == null)
                    {
                        Description.Text = string.Empty;
                    }
                    InitPalette();
                }
                break;
            default:
                throw new ArgumentOutOfRangeException("result");
        }

        InventoryPlayer.CheckInventoryItems();
    }

    /// <summary>
    /// Does nothing when no furnace is bound.
    /// </summary>
    private void UnsubscribeOnEvent()
    {
        if (_furnaceTileEntity == null)
            return;

        _furnaceTileEntity.NotifyChangeBurnTime -= OnChangeBurnTime;
        _furnaceTileEntity.NotifySmeltChangeState -= OnSmeltChangeState;
    }

    private void DoNotifyChunkChanged()
    {
        // Copying the delegate to a local keeps the null check and the call on the same invocation
        // list.
        Action<Chunk> handler = NotifyChunkChanged;
        if (handler != null)
            handler(_furnaceTileEntity.Chunk);
    }
}
