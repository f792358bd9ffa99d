/*
 * Shows crafting recipes for one group at a time (Block, Weapon, Armor or Other), with a
 * description pane and a craft button for the selected recipe, and raises CraftButtonClicked only
 * when that recipe can be crafted from the player's inventory. InitCoroutine spreads the layout
 * over several frames: it sizes the backgrounds, measures the widest recipe name with a throwaway
 * list item, places the group buttons, craft button, description and list, then builds the Block
 * list. The list is always built from _recipes, which SetRecipesList replaces; the recipes passed
 * to InitCoroutine only feed the width measurement. Switching groups rebuilds the list from a pool
 * of items, while crafting only refreshes counts and craftability in place through Initialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Localizations;
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Tools;
using UnityEngine;

/// <summary>
/// Unity adds these components to the GameObject whenever CraftWnd is added, so they are always
/// present.
/// </summary>
[RequireComponent(typeof(CraftButton))]
[RequireComponent(typeof(CraftDescriptionSection))]
[RequireComponent(typeof(CraftRecipesList))]
public class CraftWnd : ToolboxWnd
{
    public UIButtonAdv ArmorCraftButton;

    public UIButtonAdv BlockCraftButton;

    public CraftButton CraftButton;

    public CraftDescriptionSection CraftDescriptionSection;

    public CraftListItem CraftListItemPrefab;

    public CraftRecipesList CraftRecipesList;

    public UIButtonAdv OtherCraftButton;

    public UIButtonAdv WeaponCraftButton;

    /// <summary>
    /// Maps each group to its selector button; filled in Awake, and click handlers are attached in
    /// Start.
    /// </summary>
    private Dictionary<CraftGroup, UIButtonAdv> _buttons;

    /// <summary>
    /// Width and height left for the recipe list, computed in InitCoroutine; the width is also
    /// passed to every list item on rebuild.
    /// </summary>
    private Vector2 _freeSpaceForList;

    /// <summary>
    /// Recipes of all groups; each rebuild filters this by the chosen group.
    /// </summary>
    private List<Recipe> _recipes;

    /// <summary>
    /// Null when the shown group has no items; a craft click is then ignored.
    /// </summary>
    private Recipe _selectedRecipe;

    /// <summary>
    /// Used to ignore clicks on the group that is already shown.
    /// </summary>
    private CraftGroup _selectedCraftGroup;

    /// <summary>
    /// List items are taken from this pool on each rebuild and all put back first, so switching
    /// groups reuses objects instead of creating new ones.
    /// </summary>
    private GameObjectPool<CraftListItem> _craftListItemsCache;

    public event Action<Recipe> CraftButtonClicked;

    private void OnCraftButtonClicked(Recipe craftType)
    {
        // Copying the delegate to a local keeps the null check and the call on the same invocation
        // list even if a handler unsubscribes in between.
        Action<Recipe> handler = CraftButtonClicked;
        if (handler != null)
            handler(craftType);
    }


    public override bool Enabled
    {
        get
        {
            return base.Enabled;
        }
        set
        {
            base.Enabled = value;
            // Each time the window is shown the remembered group goes back to Block.
            if (value)
                _selectedCraftGroup = CraftGroup.Block;
        }
    }

    public override Toolbox.WindowType WindowType
    {
        get { return Toolbox.WindowType.Craft; }
    }

    protected override void Awake()
    {
        base.Awake();

        _recipes = new List<Recipe>();
        _buttons = new Dictionary<CraftGroup, UIButtonAdv> {
            { CraftGroup.Armor, ArmorCraftButton }, 
            { CraftGroup.Block, BlockCraftButton },
            { CraftGroup.Other, OtherCraftButton },
            { CraftGroup.Weapon, WeaponCraftButton }

        };

        CraftButton.Clicked += this.CraftButtonOnClicked;

        Label.text = Language.Get("Game_CRAFT");

        _craftListItemsCache = new GameObjectPool<CraftListItem>(CraftListItemPrefab.gameObject, CraftRecipesList.Table.gameObject, 0, 50);
    }

    private void Start()
    {
        foreach (var button in _buttons)
        {
            // The lambda captures this per-iteration copy, so each handler keeps its own group
            // even with compilers that share one foreach variable across iterations.
            var button1 = button;
            button1.Value.Clicked += ()=> CraftTypeButtonOnClick(button1.Key);
            // Highlights Block at start, matching the group that InitCoroutine builds first.
            button1.Value.SetSelectedState(button1.Key == CraftGroup.Block);
        }
    }

    public IEnumerator InitCoroutine(Vector2 scale, List<Recipe> recipes)
    {
        BackgroundOuter.SetVector2Scale(scale);
        // The inner background is inset by BigMargin on both axes.
        BackgroundInner.SetVector2Scale(scale.x - Tools.BigMargin, scale.y - Tools.BigMargin);

        // Two frames pass before sizes are read back, so the resized backgrounds have been
        // applied.
        yield return null;
        yield return null;

        var backgroundScale = BackgroundInner.GetVector2Scale();
        var buttonSize = (Vector3)BlockCraftButton.Background.GetVector2Scale();

        // A temporary item, created outside the pool and destroyed below, only to measure printed
        // label widths.
        var recipeListItem = NGUITools.AddChild(CraftRecipesList.Table.gameObject, CraftListItemPrefab.gameObject).GetComponent<CraftListItem>();
        float prevLength = 0;
		// Finds the widest printed recipe name over all given recipes.
		for (int index = 0; index < recipes.Count; index++)
		{
		    var recipe = recipes[index];
		    recipeListItem.Label.text = recipe.CraftingResult.Item.Name;
            int length = Mathf.CeilToInt(recipeListItem.Label.printedSize.x);
            if(length > prevLength)
                prevLength = length;
		}

        // Converts the printed width by the label's fontSize to height ratio; e.g. printed width
        // 120 with fontSize 20 and height 40 gives 120 / 0.5 = 240.
        float labelWidth = Mathf.CeilToInt(prevLength / ((float)recipeListItem.Label.fontSize / (float)recipeListItem.Label.height));

        var resultItemWidth = recipeListItem.CalculateResultWidth(labelWidth);

        // Half of the width left after the group buttons, margins and scroll bar; a list item is
        // never made narrower than this, e.g. 150 is raised to 200 when the leftover is 400.
        var halfOfFreeSize = (backgroundScale.x - (buttonSize.x + 3 * Tools.SmallMargin + Tools.BigMargin + CraftRecipesList.ScrollBarScale.x)) * 0.5f;
        if(resultItemWidth < halfOfFreeSize)
            resultItemWidth = halfOfFreeSize;

        Destroy(recipeListItem.gameObject);

        var topStripLocScale = (Vector3)TopStrip.GetVector2Scale();
        var topStripLocPos = TopStrip.cachedTransform.localPosition;

        // Both corners sit SmallMargin below the top strip, inset by BigMargin from its left and
        // right ends.
        var topStripBottomLeftCorner = new Vector2(topStripLocPos.x - topStripLocScale.x * 0.5f + Tools.BigMargin, topStripLocPos.y - topStripLocScale.y - Tools.SmallMargin);
        var topStripBottomRightCorner = new Vector2(topStripLocPos.x + topStripLocScale.x * 0.5f - Tools.BigMargin, topStripLocPos.y - topStripLocScale.y - Tools.SmallMargin);

        CraftButton.transform.localPosition = topStripBottomLeftCorner;

		// Splits the height left under the strip, after four group buttons, into three equal gaps
		// between them.
		var buttonsMargin = (backgroundScale.y - topStripLocScale.y - 4 * buttonSize.y - Tools.SmallMargin)/3f;

        // A gap above 0.8 of a button height is replaced by BigMargin, so the buttons stay stacked
        // near the top instead of spreading over a tall window.
        if (buttonsMargin > buttonSize.y * 0.8f)
            buttonsMargin = Tools.BigMargin;

		// Buttons run down the right edge in the order Block, Weapon, Armor, Other.
		BlockCraftButton.transform.localPosition = topStripBottomRightCorner;
		WeaponCraftButton.transform.localPosition = new Vector3(topStripBottomRightCorner.x, BlockCraftButton.transform.localPosition.y - (buttonSize.y + buttonsMargin));
		ArmorCraftButton.transform.localPosition = new Vector3(topStripBottomRightCorner.x, WeaponCraftButton.transform.localPosition.y - (buttonSize.y + buttonsMargin));
        OtherCraftButton.transform.localPosition = new Vector3(topStripBottomRightCorner.x, ArmorCraftButton.transform.localPosition.y - (buttonSize.y + buttonsMargin));

        yield return null;
		// List width is what remains after the craft button, group buttons, margins and scroll
		// bar; height is everything under the top strip.
		_freeSpaceForList = new Vector2(backgroundScale.x - (CraftButton.Scale.x + buttonSize.x + 3 * Tools.SmallMargin + Tools.BigMargin + CraftRecipesList.ScrollBarScale.x), backgroundScale.y - topStripLocScale.y - Tools.SmallMargin);

	    // When the items need less width than is free, the list shrinks to the item width and the
	    // craft button takes the rest.
	    if (resultItemWidth < _freeSpaceForList.x)
	    {
            _freeSpaceForList = new Vector2(resultItemWidth, _freeSpaceForList.y);
            CraftButton.Scale = new Vector2(backgroundScale.x - (resultItemWidth + buttonSize.x + 3 * Tools.SmallMargin + Tools.BigMargin + CraftRecipesList.ScrollBarScale.x), CraftButton.Scale.y / this.transform.parent.localScale.y);
	    }
	    else
	    {
	        CraftButton.Scale = CraftButton.Scale;
	    }

	    // The description sits SmallMargin under the craft button, left-aligned with it.
	    CraftDescriptionSection.transform.localPosition = new Vector2(CraftButton.BottomLeftCorner.x, CraftButton.BottomLeftCorner.y - Tools.SmallMargin);

		// Same width as the craft button's background; height is the window height minus the
		// strip, the craft button and a fixed 20.
		var craftDescScale = new Vector3(CraftButton.Background.width, scale.y - topStripLocScale.y - CraftButton.Scale.y - 20);
		CraftDescriptionSection.Scale = craftDescScale;

		// Waited on so the Block list and craft button are filled before the craft button table is
		// repositioned.
		yield return StartCoroutine(InitRecipesListCoroutine(CraftGroup.Block));

        CraftButton.Table.Reposition();
		CraftButton.HideToolButtonsBackgrounds();

	    CraftRecipesList.Scale = new Vector2(_freeSpaceForList.x, _freeSpaceForList.y);
	    CraftRecipesList.Center = new Vector2(0f, -CraftRecipesList.Scale.y * 0.5f);

		// Places the list SmallMargin to the right of the craft button with both tops level.
		CraftRecipesList.transform.localPosition = new Vector2(CraftButton.TopRightCorner.x + CraftRecipesList.Scale.x * 0.5f + Tools.SmallMargin, CraftButton.TopRightCorner.y - CraftRecipesList.Scale.y * 0.5f);

        DestroyAnchors(transform);
        // Setting false does not reset the group; the window starts hidden.
        Enabled = false;

    }

    /// <summary>
    /// Returns every pooled item, takes one per recipe of the group and fills it with the recipe,
    /// the player's count of the result and whether it can be crafted, then selects the first item.
    /// With no recipes the selection becomes null, the description is cleared and CraftButton is
    /// initialised with null.
    /// </summary>
    private IEnumerator InitRecipesListCoroutine(CraftGroup craftGroup)
    {
        var i = 0;
        _craftListItemsCache.PutAll();
        var recipesForGroup = _recipes.Where(r => r.CraftGroup == craftGroup).ToList();
        for (int index = 0; index < recipesForGroup.Count; index++)
        {
            var recipe = recipesForGroup[index];
            var recipeListItem = _craftListItemsCache.Get();
            // Zero-padded index names (0000, 0001, ...) compare as strings in the same order as
            // the list.
            recipeListItem.name = (i++).ToString("0000");
            recipeListItem.Init(recipe, GetAtlasFunc, _freeSpaceForList.x, InventoryPlayer.GetItemCount(recipe.CraftingResult.ItemId, recipe.CraftingResult.ItemDurability), recipe.CanBeCrafted(InventoryPlayer));
            recipeListItem.DragScrollView.scrollView = CraftRecipesList.UIScrollView;
            recipeListItem.OnClick += RecipeListItemOnOnClick;
        }

        // Waits a frame so the new items exist before the list is repositioned.
        yield return null;
        CraftRecipesList.Reposition();

        var firstRecipeLi = _craftListItemsCache.FirstOrDefault();
        if (firstRecipeLi != null)
        {
            // Reuses the click handler so the description, craft button and highlight follow the
            // first item.
            RecipeListItemOnOnClick(firstRecipeLi);
            _selectedRecipe = firstRecipeLi.GetValue<Recipe>();
        }
        else
        {
            _selectedRecipe = null;
            CraftDescriptionSection.Text = string.Empty;
        }

        CraftRecipesList.ResetDraggablePanel();
        CraftButton.Init(_selectedRecipe, GetAtlasFunc, InventoryPlayer);

        DestroyAnchors(CraftRecipesList.Table.transform);
    }

    /// <summary>
    /// Updates each pooled item's craftable flag and result count without rebuilding the list; a
    /// count of 0 hides the count label.
    /// </summary>
    private void ReInitRecipesList()
    {
        foreach (var item in _craftListItemsCache)
        {
            var recipe = item.GetValue<Recipe>();
            item.CanBeCrafted = recipe.CanBeCrafted(InventoryPlayer);
            var count = InventoryPlayer.GetItemCount(recipe.CraftingResult.ItemId, recipe.CraftingResult.ItemDurability);
            if (count > 0)
            {
                item.ToolBtn.SetCountLabelText(count.ToString());
            }
            else
            {
                item.ToolBtn.CountLbl.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Replaces all recipes and rebuilds the Block list in a coroutine that is not awaited, so the
    /// list fills over the next frame.
    /// </summary>
    public void SetRecipesList(List<Recipe> recipes)
    {
        _recipes = recipes;
        _selectedCraftGroup = CraftGroup.Block;
        SetSelectedCraftTypeButton(CraftGroup.Block);
        StartCoroutine(InitRecipesListCoroutine(CraftGroup.Block));
    }

    private void CraftButtonOnClicked()
    {
        Audio.PlayButtonClick();
        // The click sound plays even when nothing can be crafted.
        if (_selectedRecipe == null || !_selectedRecipe.CanBeCrafted(InventoryPlayer))
            return;

        OnCraftButtonClicked(_selectedRecipe);
        // Runs after the event handlers return, so counts and craftability reflect whatever they
        // changed.
        Initialize();
    }

    /// <summary>
    /// Refreshes the shown items and the craft button while keeping the current group and
    /// selection.
    /// </summary>
    public void Initialize()
    {
        ReInitRecipesList();
        CraftButton.Init(_selectedRecipe, GetAtlasFunc, InventoryPlayer);
    }
    
    private void CraftTypeButtonOnClick(CraftGroup craftGroup)
    {
        if (_selectedCraftGroup == craftGroup)
            return;
        
        _selectedCraftGroup = craftGroup;
        SetSelectedCraftTypeButton(craftGroup);
        StartCoroutine(InitRecipesListCoroutine(craftGroup));
    }

    private void SetSelectedCraftTypeButton(CraftGroup craftGroup)
    {
        foreach (var button in _buttons)
        {
            button.Value.SetSelectedState(button.Key == craftGroup);
        }
    }

    private void RecipeListItemOnOnClick(ListItem listItem)
    {
        // Every item added to the list is a CraftListItem, so the cast holds for items from this
        // window.
        var craftListItem = (CraftListItem)listItem;
        _selectedRecipe = craftListItem.GetValue<Recipe>();

        Audio.PlayButtonClick();
        CraftDescriptionSection.Text = _selectedRecipe.Description;
        CraftButton.Init(_selectedRecipe, GetAtlasFunc, InventoryPlayer);

        // Clears every highlight before marking the clicked item, so only one item stays selected.
        foreach (var item in _craftListItemsCache)
        {
            item.Selected = false;
        }
        craftListItem.Selected = true;
    }
}
