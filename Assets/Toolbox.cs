/*
 * Builds and runs the inventory HUD. Toolbox creates the tool windows from prefabs, with only the
 * inventory window outside survival, and builds a block atlas and an item atlas from the map's
 * item set. It then fills the palettes and the hotbar with buttons and lays everything out in a
 * coroutine that ends by raising Initialized. Click and press handlers move stacks, pick the
 * hotbar slot and raise Select or LongPress. ToolboxWnd is the base for the windows and holds
 * static state shared by all of them: the atlas lookup, the player inventory and the active
 * window, which Toolbox.Init sets. Init must run while the object is enabled and before the other
 * members, because the windows, atlases and HotkeysItems are created there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Tools;
using UnityEngine;

[AddComponentMenu("Scripts/GUI/Toolbox")]
public class Toolbox : MonoBehaviour
{
    #region enum

    /// <summary>
    /// Selects which window ShowToolboxWindow enables. None is the enum default and means no window
    /// is open, so ToolboxWnd.IsShowing is false.
    /// </summary>
    public enum WindowType : byte
    {
        None,
        Inventory,
        Craft,
        Furnace,
        Chest,
        Armor
    }

    #endregion

    #region Fields

    /// <summary>
    /// Init looks these up by WindowType with First, so each type it needs must appear here or
    /// First throws. Survival needs all five window types; otherwise only Inventory is needed.
    /// </summary>
    public ToolboxWnd[] PrefabWindows;
    /// <summary>
    /// The windows ShowToolboxWindow toggles and RepositionCoroutine places: all five in survival,
    /// only Inventory otherwise.
    /// </summary>
    private ToolboxWnd[] _windows;
    public ToolBtn BlockBtnPrefab;
    public Shader ButtonsShader;
    public Hotkeys Hotkeys;
    private ItemSet _itemSet;
    /// <summary>
    /// Holds three sprites per sub-block (front, "Top" and "Left"), while _itemAtlas holds one
    /// front sprite per non-block item; GetAtlas chooses between them.
    /// </summary>
    private UIAtlas _blockAtlas;
    private UIAtlas _itemAtlas;
    private Item[] _items;
    public Camera CurrentCamera;
    /// <summary>
    /// Shared by the furnace and chest buttons: the last progress reported by Pressing, used on
    /// release to choose what share of the stack moves, then reset to 0.
    /// </summary>
    private float _pressingProgress = 0f;
    #endregion
    #region Events

    public event Action ArmorChanged;

    /// <summary>
    /// Carries the chosen stack and whether it came from the hotbar; DoSelect raises it only while
    /// the toolbox is enabled.
    /// </summary>
    public event Action<ItemStack, bool> Select;

    public event Action<ItemStack> LongPress;

    /// <summary>
    /// Carries the screen-space y of the hotbar's top edge and is raised once, at the end of
    /// RepositionCoroutine.
    /// </summary>
    public event Action<float> Initialized;

    #endregion
    #region Properties

    /// <summary>
    /// One button per hotbar slot in slot order, so index i here matches HotBar[i] in
    /// SyncHudWithHotBar.
    /// </summary>
    public List<ToolBtn> HotkeysItems { get; private set; }

    public InventoryWnd Inventory { get; private set; }

    public CraftWnd Craft { get; private set; }

    public FurnaceWnd Furnace { get; private set; }

    public ChestWnd Chest { get; private set; }

    public ArmorWnd Armor { get; private set; }

    public bool Enabled
    {
        get { return gameObject.activeSelf; }

        set { gameObject.SetActive(value); }
    }

    #endregion
    #region Public Methods

    /// <summary>
    /// Returns without building anything while disabled. Otherwise it creates the windows, builds
    /// the atlases, creates the palette, hotbar and survival buttons, and starts the layout
    /// coroutine, so Init returns before the layout is finished.
    /// </summary>
    public void Init(float availableLength, float leftIndent)
    {
        if (!Enabled)
            return;

        // These statics are shared by every window; ToolboxWnd.InitPalette resolves each button's
        // atlas through GetAtlasFunc.
        ToolboxWnd.GetAtlasFunc = GetAtlas;
        ToolboxWnd.InventoryPlayer = Player.Instance.Inventory;


        Inventory = NGUITools.AddChild(gameObject, PrefabWindows.First(w => w.WindowType == WindowType.Inventory).gameObject).GetComponent<InventoryWnd>();


        // Furnace, Craft, Chest and Armor exist only in survival, so every later use of them is
        // guarded by the same check.
        if (Globals.IsSurvival)
        {
            Furnace = NGUITools.AddChild(gameObject, PrefabWindows.First(w => w.WindowType == WindowType.Furnace).gameObject).GetComponent<FurnaceWnd>();
            Craft = NGUITools.AddChild(gameObject, PrefabWindows.First(w => w.WindowType == WindowType.Craft).gameObject).GetComponent<CraftWnd>();
            Chest = NGUITools.AddChild(gameObject, PrefabWindows.First(w => w.WindowType == WindowType.Chest).gameObject).GetComponent<ChestWnd>();
            Armor = NGUITools.AddChild(gameObject, PrefabWindows.First(w => w.WindowType == WindowType.Armor).gameObject).GetComponent<ArmorWnd>();
            Armor.ArmorIcons.IconClicked += ArmorIconsOnIconClicked;
            _windows = new ToolboxWnd[] { Inventory, Craft, Furnace, Chest, Armor };
        }
        else
        {
            _windows = new ToolboxWnd[] { Inventory };
        }

        var map = (Map)FindObjectOfType(typeof(Map));
        _itemSet = map.ItemSet;
        // Sorting by ascending Id makes sprites enter both atlases in Id order; ties compare as 0.
        _items = _itemSet.ToArray();
        Array.Sort(_items, (Item item, Item item1) =>
        {
            if (item.Id > item1.Id)
                return 1;
            if (item.Id < item1.Id)
                return -1;
            return 0;
        });

        // Each atlas is a component added to this GameObject, using a copy of the item set's
        // material with ButtonsShader swapped in. The texture sizes read below come from that
        // material.
        _blockAtlas = gameObject.AddComponent<UIAtlas>();
        _blockAtlas.spriteMaterial = new Material(_itemSet.AtlasOpaque.Material) { shader = ButtonsShader };
        var blockAtlasSpriteList = new List<UISpriteData>(_items.Length);

        _itemAtlas = gameObject.AddComponent<UIAtlas>();
        _itemAtlas.spriteMaterial = new Material(_itemSet.GetMaterial()) { shader = ButtonsShader };
        var itemAtlasSpriteList = new List<UISpriteData>(_items.Length);

        _blockAtlas.spriteList = blockAtlasSpriteList;
        _itemAtlas.spriteList = itemAtlasSpriteList;
        var blockAtlasWidth = _blockAtlas.texture.width;
        var blockAtlasHeight = _blockAtlas.texture.height;
        var itemAtlasWidth = _itemAtlas.texture.width;
        var itemAtlasHeight = _itemAtlas.texture.height;
        for (var i = 0; i < _items.Length; i++)
        {
            var item = _items[i];
            // Null entries in the item set add no sprite.
            if (item == null) continue;

            if (!item.IsBlock)
            {
                // ITEM
                var rect = NGUIMath.ConvertToPixels(item.GetPreviewFace(CubeFace.Front, 0), itemAtlasWidth, itemAtlasHeight, true);
                UISpriteData data = new UISpriteData
                {
                    x = (int)rect.x,
                    y = (int)rect.y,
                    width = (int)rect.width,
                    height = (int)rect.height,
                    name = item.Name
                };
                itemAtlasSpriteList.Add(data);
            }
            else
            {
                // BLOCK
                var block = BlockSet.Instance[item.Id];
                for (var j = 0; j < block.GetSubBlocks().Count; j++)
                {
                    var metadata = (byte)block.GetSubBlocks()[j].ItemDurability;
                    var rect = NGUIMath.ConvertToPixels(item.GetPreviewFace(CubeFace.Front, metadata), blockAtlasWidth, blockAtlasHeight, true);
                    UISpriteData data = new UISpriteData
                    {
                        x = (int)rect.x,
                        y = (int)rect.y,
                        width = (int)rect.width,
                        height = (int)rect.height,
                        name = item.GetName(metadata)
                    };
                    blockAtlasSpriteList.Add(data);

                    var rectTop = NGUIMath.ConvertToPixels(item.GetPreviewFace(CubeFace.Top, metadata), blockAtlasWidth, blockAtlasHeight, true);
                    data = new UISpriteData
                    {
                        x = (int)rectTop.x,
                        y = (int)rectTop.y,
                        width = (int)rectTop.width,
                        height = (int)rectTop.height,
                        name = item.GetName(metadata) + "Top"
                    };
                    blockAtlasSpriteList.Add(data);

                    var rectLeft = NGUIMath.ConvertToPixels(item.GetPreviewFace(CubeFace.Left, metadata), blockAtlasWidth, blockAtlasHeight, true);
                    data = new UISpriteData
                    {
                        x = (int)rectLeft.x,
                        y = (int)rectLeft.y,
                        width = (int)rectLeft.width,
                        height = (int)rectLeft.height,
                        name = item.GetName(metadata) + "Left"
                    };
                    blockAtlasSpriteList.Add(data);
                }
            }
        }


        var palette = Player.Instance.Inventory;
        // In survival every one of the MaxSize slots gets a button; otherwise empty inventory
        // slots get none, so the palette shows only the filled ones.
        for (var j = 0; j < palette.MaxSize; j++)
        {
            if (!Globals.IsSurvival && palette[j] == null)
            {
                continue;
            }
            var btn = CreateButton(Inventory.Palette, j);
            btn.Clicked += PaletteOnClick;
            btn.LongPress += OnLongPress;
        }

        // hotbar
        var hotbar = palette.HotBar;
        // Empty hotbar slots still get a button, with a blank count label, so the button count
        // always equals Hotkeys.Count.
        HotkeysItems = new List<ToolBtn>(Hotkeys.Count);
        for (var j = 0; j < Hotkeys.Count; j++)
        {
            var btn = CreateEmptyBtn(this.Hotkeys.Items.gameObject, j);
            var itemStack = hotbar[j];
            if (itemStack != null && itemStack.Item != null)
            {
                btn.Init(itemStack, GetAtlas(itemStack), itemStack.StackSize);
            }
            else
            {
                btn.CountLbl.text = string.Empty;
            }
            btn.Clicked += HotkeyOnClick;
            btn.LongPress += OnLongPress;
            HotkeysItems.Add(btn);
        }

        if (Globals.IsSurvival)
        {
            for (var j = 0; j < palette.MaxSize; j++)
            {
                var btn = CreateButton(Furnace.Palette, j);
                btn.Pressed += FurnaceOnPressed;
                btn.Pressing += FurnaceOnPressing;
            }
            // The chest's own palette has a fixed 27 slots. The lambdas pass false here and true
            // for the inventory side, which tells MoveItem the direction.
            for (var j = 0; j < 27; j++)
            {
                var btn = CreateButton(Chest.ChestPalette, j);
                btn.Pressed += (toolBtn, b) => ChestOnPressed(toolBtn, b, false);
                btn.Pressing += ChestOnPressing;
            }
            for (var j = 0; j < palette.MaxSize; j++)
            {
                var btn = CreateButton(Chest.InventoryPalette, j);
                btn.Pressed += (toolBtn, b) => ChestOnPressed(toolBtn, b, true);
                btn.Pressing += ChestOnPressing;
            }

            for (var j = 0; j < palette.MaxSize; j++)
            {
                var btn = CreateButton(Armor.Palette, j);
                btn.Clicked += ArmorBtnOnClicked;
            }
        }
        Reposition(availableLength, leftIndent);
    }

    /// <summary>
    /// Acts on release (state false) of a non-empty button: amount = ceil(StackSize × progress),
    /// raised to at least 1. For example, 10 items at progress 0.34 give ceil(3.4) = 4, and a quick
    /// tap at progress 0 moves 1.
    /// </summary>
    private void FurnaceOnPressed(ToolBtn toolBtn, bool state)
    {
        if (!state && toolBtn.ItemStack != null)
        {
            var amount = (byte)Mathf.CeilToInt(toolBtn.ItemStack.StackSize * _pressingProgress);
            if (amount == 0)
                amount = 1;
            Furnace.SetSourceOrFuel(toolBtn.ItemStack, amount);
            // After the move, the inventory is rechecked and the furnace palette rebuilt so the
            // buttons show the new counts. The progress is reset so the next press starts from
            // zero.
            Player.Instance.Inventory.CheckInventoryItems();
            Furnace.InitPalette();
            _pressingProgress = 0f;
        }
    }
    private void FurnaceOnPressing(ToolBtn toolBtn, float progress)
    {
        _pressingProgress = progress;
    }
    /// <summary>
    /// Same amount rule as FurnaceOnPressed; isInventoryPalette tells MoveItem which side the stack
    /// is taken from.
    /// </summary>
    private void ChestOnPressed(ToolBtn toolBtn, bool state, bool isInventoryPalette)
    {
        if (!state && toolBtn.ItemStack != null)
        {
            var amount = (byte)Mathf.CeilToInt(toolBtn.ItemStack.StackSize * _pressingProgress);
            if (amount == 0)
                amount = 1;
            _pressingProgress = 0f;
            Chest.MoveItem(toolBtn.ItemStack, amount, isInventoryPalette);
        }
    }
    private void ChestOnPressing(ToolBtn toolBtn, float progress)
    {
        _pressingProgress = progress;
    }


    private void OnArmorChanged()
    {
        if (ArmorChanged != null)
            ArmorChanged();
    }

    /// <summary>
    /// Equips the clicked stack, rebuilds the armor window and notifies ArmorChanged subscribers;
    /// empty buttons are ignored.
    /// </summary>
    private void ArmorBtnOnClicked(ToolBtn toolBtn)
    {
        if (toolBtn.ItemStack == null)
            return;
        Armor.SetArmor(toolBtn.ItemStack);
        Armor.Initialize();
        OnArmorChanged();
    }
    /// <summary>
    /// Clicking a filled armor icon removes that piece, then refreshes the window and raises
    /// ArmorChanged just as equipping does.
    /// </summary>
    private void ArmorIconsOnIconClicked(ToolBtn toolBtn)
    {
        if (toolBtn.ItemStack == null)
            return;
        Armor.ClearArmorIcon(toolBtn);
        Armor.Initialize();
        OnArmorChanged();
    }

    private void Reposition(float availableLenght, float leftIndent)
    {
        StartCoroutine(RepositionCoroutine(availableLenght, leftIndent));
    }

    /// <summary>
    /// Layout takes several frames. Each WaitForEndOfFrame lets NGUI update the hotbar bounds and
    /// background before they are measured, and the window coroutines run one after another.
    /// </summary>
    IEnumerator RepositionCoroutine(float availableLenght, float leftIndent)
    {
        Hotkeys.Items.Reposition();
        //awaiting resize of background by NGUI to ensure that width has the actual size
        yield return new WaitForEndOfFrame();
        var hotkeysItemsSize = NGUIMath.CalculateRelativeWidgetBounds(this.Hotkeys.Items.transform).size;
        // The hotbar background is the buttons' bounds plus 3% of the NGUI screen width and 5% of
        // its height. For example, 600×80 buttons at 1280×720 give 638.4×116.
        var hotbarSize = new Vector2(hotkeysItemsSize.x + Tools.NGUIScreenResolution.x * 0.03f, hotkeysItemsSize.y + Tools.NGUIScreenResolution.y * 0.05f);

        this.Hotkeys.BackOuter.SetVector2Scale(hotbarSize);
        yield return new WaitForEndOfFrame(); // awaiting resize of background by NGUI to ensure that width has the actual size
        //scale of hotbar (with inner shadows)
        var scale = this.Hotkeys.BackOuter.GetVector2Scale();
        // The inner background is 10 units smaller than the outer one on each axis, leaving a
        // visible border.
        this.Hotkeys.BackInner.SetVector2Scale(new Vector2(scale.x - 10, scale.y - 10));

        this.Hotkeys.Items.transform.localPosition = new Vector3(this.Hotkeys.Items.transform.localPosition.x, scale.y, this.Hotkeys.Items.transform.localPosition.z);
        SetHotbarPosition(availableLenght, leftIndent);

        //space between hotbar and toolbox 

        var hotbarPosition = Hotkeys.BackOuter.cachedTransform.localPosition;
        // The top edge of the hotbar is its centre plus half its height. For example, centre y
        // −300 and height 116 give −242, and every window is placed at that y.
        var hotbarSizeY = hotbarPosition.y + scale.y * 0.5f;

        foreach (var toolboxWnd in _windows)
        {
            var pos = toolboxWnd.transform.localPosition;
            pos.y = hotbarSizeY;
            toolboxWnd.transform.localPosition = pos;
        }

        // The space left above the hotbar, in this object's local units, becomes the height the
        // windows may fill.
        var screenFreeSpace = Tools.NGUIScreenResolution.y / transform.localScale.y - hotbarSizeY;

        var fullScale = new Vector2(Tools.NGUIScreenResolution.x / transform.localScale.x, screenFreeSpace);

        yield return StartCoroutine(Inventory.InitCoroutine(fullScale));

        if (Globals.IsSurvival)
        {
            yield return StartCoroutine(Craft.InitCoroutine(fullScale, CraftingFactory.Instance.AllRecipes));
            yield return StartCoroutine(Armor.InitCoroutine(fullScale, Player.Instance.Inventory.MaxSize));
            yield return StartCoroutine(Furnace.InitCoroutine(fullScale, Player.Instance.Inventory.MaxSize));
            yield return StartCoroutine(Chest.InitCoroutine(fullScale));
        }
        // Converts the hotbar's centre to screen space and adds half its height. The UIAnchor
        // components are then removed so the hotbar stays where it was placed.
        var hotbarsTopY = CurrentCamera.WorldToScreenPoint(this.Hotkeys.BackOuter.cachedTransform.position).y + (scale.y * 0.5f);
        this.Hotkeys.transform.DestroyComponentRecursively<UIAnchor>();

        OnInitialized(hotbarsTopY);
    }

    /// <summary>
    /// Centres the hotbar in a span of availableLength starting at leftIndent, with screen centre
    /// at x 0. For example, at width 1280, leftIndent 200 and length 800 give 200 + 400 − 640 =
    /// −40.
    /// </summary>
    public void SetHotbarPosition(float availableLength, float leftIndent)
    {
        float xpos = leftIndent + availableLength * 0.5f - Tools.NGUIScreenResolution.x * 0.5f;
        Hotkeys.Position = new Vector3(xpos, Hotkeys.transform.localPosition.y, Hotkeys.transform.localPosition.z);
    }

    private void DoSelect(ItemStack itemStack, bool isHotkeys = false)
    {
        if (Select != null && Enabled)
            Select(itemStack, isHotkeys);
    }
    private void OnLongPress(ToolBtn btn)
    {
        if (LongPress != null && Enabled)
            LongPress(btn.ItemStack);
    }

    protected virtual void OnInitialized(float hotbarsTop)
    {
        if (Initialized != null)
            Initialized(hotbarsTop);
    }

    /// <summary>
    /// Frames the clicked hotkey and raises Select with isHotkeys true; it is ignored while
    /// disabled.
    /// </summary>
    void HotkeyOnClick(ToolBtn btn)
    {
        if (!Enabled)
            return;
        Audio.PlayButtonClick();
        SetActiveHotkey(btn);
        DoSelect(btn.ItemStack, true);
    }

    /// <summary>
    /// Always raises Select. An empty slot clicked while every hotkey is filled only clears the
    /// frames. A stack not yet in the hotbar goes into the slot FirstEmpty returns. When FirstEmpty
    /// gives −1 it is inserted at the front, which shifts the others and drops the last: [A,B,C]
    /// plus D becomes [D,A,B]. Finally the hotkey holding the stack (or the first empty one, for an
    /// empty slot) is framed and blinks.
    /// </summary>
    void PaletteOnClick(ToolBtn btn)
    {
        if (!Enabled)
            return;
        Audio.PlayButtonClick();
        DoSelect(btn.ItemStack);
        if (btn.ItemStack == null && HotkeysItems.All(h => h.ItemStack != null))
        {
            HideAllHotkeysFrames();
            return;
        }
        if (HotkeysItems.All(h => h.ItemStack != btn.ItemStack))
        {
            var tmp = HotkeysItems.Select(h => h.ItemStack).ToList();
            int index = tmp.FirstEmpty(tmp.Count - 1);

            if (index == -1)
            {
                index = 0;
                tmp.Insert(index, btn.ItemStack);
                tmp.RemoveAt(tmp.Count - 1);
            }
            else
            {
                tmp[index] = btn.ItemStack;
            }

            SetHotkeys(tmp);
        }
        var selectedHotBtn = HotkeysItems.First(hk => hk.ItemStack == btn.ItemStack);
        SetActiveHotkey(selectedHotBtn);
        selectedHotBtn.Blink();
    }

    /// <summary>
    /// Block stacks use the block atlas and all others the item atlas; the stack and its Item must
    /// be non-null.
    /// </summary>
    public UIAtlas GetAtlas(ItemStack itemStack)
    {
        return itemStack.Item.IsBlock ? _blockAtlas : _itemAtlas;
    }

    #endregion
    #region Private Methods

    /// <summary>
    /// The name is the index padded to three digits, so 7 becomes "007".
    /// </summary>
    private ToolBtn CreateEmptyBtn(GameObject parent, int i)
    {
        var button = NGUITools.AddChild(parent, this.BlockBtnPrefab.gameObject).GetComponent<ToolBtn>();
        button.Selected = false;
        button.name = i.ToString("000");
        return button;
    }

    /// <summary>
    /// The UIDragScrollView lets a drag that starts on a button scroll the palette, and AddButton
    /// appends it to the palette's ToolButtons in creation order.
    /// </summary>
    private ToolBtn CreateButton(Palette palette, int i)
    {
        var button = CreateEmptyBtn(palette.Items.gameObject, i);
        button.gameObject.AddComponent<UIDragScrollView>().scrollView = palette.UIScrollView;
        palette.AddButton(button);
        return button;
    }

    public void HideAllHotkeysFrames()
    {
        HotkeysItems.ForEach(hk => hk.Selected = false);
    }

    public void SetActiveHotkey(ToolBtn btn)
    {
        HotkeysItems.ForEach(hk => hk.Selected = false);
        btn.Selected = true;
    }

    /// <summary>
    /// A non-negative index goes through GetHotkey; a negative one picks the first empty hotkey. If
    /// none is found, a warning is logged and the selection stays unchanged.
    /// </summary>
    public void SetActiveHotkey(int index)
    {
        var hk = index > -1 ? GetHotkey(index) : HotkeysItems.FirstOrDefault(i => i.ItemStack == null);
        if (hk != null)
            SetActiveHotkey(hk);
        else
        {
            Logger.LogWarning("Invalid hotkey index");
        }
    }

    /// <summary>
    /// Maps list position i to hotkey button i, clearing buttons whose entry is null; the list must
    /// be no longer than HotkeysItems.
    /// </summary>
    private void SetHotkeys(List<ItemStack> itemStacks)
    {
        int j = 0;
        for (int i = 0; i < itemStacks.Count; i++)
        {
            var itemStack = itemStacks[i];

            var btn = HotkeysItems[j++];
            if (itemStack == null)
            {
                btn.Clear();
                continue;
            }
            btn.Init(itemStack, itemStack.Item.IsBlock ? _blockAtlas : _itemAtlas, itemStack.StackSize);
        }
    }

    /// <summary>
    /// Indices past the end return the last button, so 20 with 9 hotkeys gives button 8.
    /// </summary>
    public ToolBtn GetHotkey(int pos)
    {
        if (pos > HotkeysItems.Count - 1)
        {
            return HotkeysItems.Last();
        }

        return HotkeysItems[pos];
    }

    /// <summary>
    /// Refreshes the hotbar first, then only the open window; a value outside WindowType throws.
    /// </summary>
    public void SyncWithInventory()
    {
        SyncHudWithHotBar();
        switch (ToolboxWnd.ActiveWindow)
        {
            case WindowType.Inventory:
                Inventory.Initialize();
                break;
            case WindowType.Craft:
                Craft.Initialize();
                break;
            case WindowType.Furnace:
                Furnace.Initialize(null);
                break;
            case WindowType.Chest:
                Chest.Initialize(null);
                break;
            case WindowType.Armor:
                Armor.Initialize();
                break;
            case WindowType.None:
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Walks the hotbar slots up to the button count, clearing and deselecting empty ones. A
    /// selected button whose slot is filled raises Select with the current stack before it is
    /// redrawn.
    /// </summary>
    private void SyncHudWithHotBar()
    {
        var items = Player.Instance.Inventory.HotBar;
        for (var i = 0; i < items.Length; i++)
        {
            if (HotkeysItems != null)
            {
                if (i > HotkeysItems.Count - 1)
                    break;
                var btn = HotkeysItems[i];
                var itemStack = items[i];
                if (itemStack == null)
                {
                    btn.Clear();
                    btn.Selected = false;
                    continue;
                }
                if (btn.Selected)
                {
                    DoSelect(itemStack);
                }
                btn.Init(itemStack, itemStack.Item.IsBlock ? _blockAtlas : _itemAtlas, itemStack.StackSize);
            }
        }

        // When the inventory reports no current item, the player's current item is also set to
        // null.
        if (Player.Instance.Inventory.CurrentItem == null)
            Player.Instance.SetCurrentItem(null);
    }

    /// <summary>
    /// Fills furnace buttons in order. Buttons beyond the list are cleared, while list entries must
    /// be non-null because GetAtlas reads their Item.
    /// </summary>
    public void InitFurnace(List<ItemStack> items)
    {
        for (int i = 0; i < Furnace.Palette.ToolButtons.Count; i++)
        {
            var toolBtn = Furnace.Palette.ToolButtons[i];
            if (i > items.Count - 1)
            {
                toolBtn.Clear();
                continue;
            }
            var stack = items[i];
            toolBtn.Init(stack, GetAtlas(stack), stack.StackSize);
        }
    }

    #endregion

    /// <summary>
    /// Hides the block name label, records the type in the shared ActiveWindow and enables only the
    /// window with that type, so None disables them all.
    /// </summary>
    public void ShowToolboxWindow(WindowType type)
    {
        Hotkeys.BlockNameLabel.Enabled = false;
        ToolboxWnd.ActiveWindow = type;
        for (int i = 0; i < _windows.Length; i++)
        {
            var wnd = _windows[i];
            wnd.Enabled = wnd.WindowType == type;
        }
    }
}

/// <summary>
/// Base for the toolbox windows: wires the background press and close button, holds static state
/// set by Toolbox.Init and offers palette filling to subclasses.
/// </summary>
public abstract class ToolboxWnd : MonoBehaviour
{
    #region Inspector fields

    public UISprite BackgroundInner;
    public UISprite BackgroundOuter;
    public UIButtonAdv CloseButton;
    public UILabel Label;
    public UISprite TopStrip;

    #endregion

    #region Static Fields

    public static Func<ItemStack, UIAtlas> GetAtlasFunc { get; set; }

    public static InventoryPlayer InventoryPlayer { get; set; }

    /// <summary>
    /// A single static value for all windows, which starts as None; ShowToolboxWindow writes it and
    /// SyncWithInventory reads it.
    /// </summary>
    public static Toolbox.WindowType ActiveWindow { get; set; }

    #endregion
    #region Static Properties

    public static bool IsShowing
    {
        get { return ActiveWindow != Toolbox.WindowType.None; }
    }
    #endregion

    #region Events

    /// <summary>
    /// Static, so the close button of any window raises the same event.
    /// </summary>
    public static event Action CloseButtonClicked;

    public event Action<bool> BackgroundPressed;

    #endregion

    #region Properties

    public virtual bool Enabled
    {
        get { return gameObject.activeSelf; }

        set { gameObject.SetActive(value); }
    }

    public abstract Toolbox.WindowType WindowType { get; }

    #endregion

    #region Private Methods

    private void OnBackgroundPressed(bool state)
    {
        if (BackgroundPressed != null)
            BackgroundPressed(state);
    }

    private void OnCloseButtonClicked()
    {
        Audio.PlayButtonClick();

        if (CloseButtonClicked != null)
        {
            CloseButtonClicked();
        }
    }

    #endregion
    #region Protected Methods

    /// <summary>
    /// Subclasses that override Awake must call this base version, or the background press and
    /// close button are never wired.
    /// </summary>
    protected virtual void Awake()
    {
        UIEventListener.Get(BackgroundOuter.gameObject).onPress += (o, b) => OnBackgroundPressed(b);
        CloseButton.Clicked += OnCloseButtonClicked;
    }

    /// <summary>
    /// Fills the palette's buttons index by index from items; buttons beyond the array or holding a
    /// null stack are cleared, so stale icons never remain.
    /// </summary>
    protected void InitPalette(ItemStack[] items, Palette palette)
    {
        for (var i = 0; i < palette.ToolButtons.Count; i++)
        {
            var btn = palette.ToolButtons[i];

            if (i > items.Length - 1)
            {
                btn.Clear();

                continue;
            }

            var itemStack = items[i];
            if (itemStack == null)
            {
                btn.Clear();
                continue;
            }

            btn.Init(itemStack, GetAtlasFunc(itemStack), itemStack.StackSize);
        }
    }


    protected void DestroyAnchors(Transform trans)
    {
        trans.DestroyComponentRecursively<UIAnchor>();
    }

    #endregion
}
