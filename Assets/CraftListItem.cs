/*
 * Shows one crafting recipe as a list row. Init draws the result's icon, count and name, fits the
 * label to the given row width and stores the recipe as the row's value. Selected tints the
 * background and CanBeCrafted tints the label.
 */
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Tools;
using UnityEngine;

public class CraftListItem : ListItem 
{
    public ToolBtn ToolBtn;

    public UISprite Background, LBackground;

    public void Init(Recipe recipe, System.Func<ItemStack, UIAtlas> getAtlasFunc, float size, int count, bool canBeCrafted)
    {
        ItemStack itemToCraft = recipe.CraftingResult;
        // Block ids are swapped for their item id so the icon and atlas lookup get an item; the
        // label text below still uses the unmapped result's name.
        if (BlockSet.BlockToItemMap.ContainsKey(itemToCraft.ItemId))
        {
            itemToCraft = new ItemStack(BlockSet.BlockToItemMap[itemToCraft.ItemId], itemToCraft.StackSize,
                                        itemToCraft.ItemDurability);
        }
        ToolBtn.Init(itemToCraft, getAtlasFunc(itemToCraft), 0, 1f);
        if (count > 0)
        {
            ToolBtn.SetCountLabelText(count.ToString());
        }
        Text = recipe.CraftingResult.DisplayItemName;

        Background.SetVector2Scale(size, Background.height);
        // This is the inverse of CalculateResultWidth: with size 300, icon width 100 and
        // LBackground width 10, the label gets 300 - 55 - 20 - BigMargin, floored.
        Label.width = Mathf.FloorToInt(size - (ToolBtn.Icon.width * .55f) - LBackground.width * 2 - Tools.BigMargin);
        SetValue(recipe);
        CanBeCrafted = canBeCrafted;
        var boxCollider = (BoxCollider)transform.collider;
        boxCollider.size = Background.GetVector2Scale();
        boxCollider.center = new Vector3(boxCollider.size.x * .5f, boxCollider.center.y, boxCollider.center.z);
    }

    public float CalculateResultWidth(float labelWidth)
    {
        return labelWidth + ToolBtn.Icon.width * .55f + LBackground.width * 2 + Tools.BigMargin;
    }

    public bool Selected
    {
        set { Background.color = value ? Color.white : Color.gray; }
    }

    public bool CanBeCrafted
    {
        set { Label.color = value ? Color.white : Color.gray; }
    }
}
