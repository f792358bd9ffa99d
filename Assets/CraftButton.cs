/*
 * A clickable recipe entry: a background sprite with a box collider and a row of ToolBtn slots
 * that show each component as "owned/needed". Setting Scale resizes the background and collider
 * and picks a one-row or two-column slot layout. Init fills the slots from a recipe, and clicks on
 * the background raise Clicked.
 */
using System;
using Assets.Scripts.Multiplayer;
using UnityEngine;

public class CraftButton : MonoBehaviour
{
    public ToolBtn[] Items;
    public UITablePositioned Table;
    public UISprite Background;
    private BoxCollider _boxCollider;

    public event Action Clicked;

    public Vector2 BottomLeftCorner
    {
        get { return new Vector2(transform.localPosition.x, transform.localPosition.y - Scale.y); }
    }

    public Vector2 Scale
    {
        get { return Background.GetVector2Scale(); }
        set
        {
            Background.SetVector2Scale(value);
            if (_boxCollider == null)
            {
                // The collider is fetched on the first Scale set and cached afterwards.
                _boxCollider = (BoxCollider)collider;
            }
            _boxCollider.size = value;
            // The center is offset by half the width and minus half the height, so the collider
            // spans right and down from the transform. This matches BottomLeftCorner and
            // TopRightCorner.
            _boxCollider.center = new Vector3(value.x * 0.5f, -value.y * 0.5f, _boxCollider.center.z);

            // Width per slot: the width minus twice the table's x offset and six paddings, divided
            // by the slot count. For example, (400 - 40 - 60) / 3 = 100. Items must have at least
            // one entry.
            float availableColumnSpace = (value.x - 2*Table.transform.localPosition.x -
                                          3*(Table.padding.x*2))/Items.Length;

            Vector2 defaultItemScale = Items[0].Scale;
            // When wider than the default slot, slots grow into squares in one row and the table
            // is centered vertically. Otherwise the default slot size is kept in two columns.
            if (availableColumnSpace > defaultItemScale.x)
            {
                //1:n

				Table.columns = 0;

				for (int i = 0; i < Items.Length; i++)
                {
                    Items[i].Scale = new Vector2(availableColumnSpace, availableColumnSpace);
                }

                var position = Table.transform.localPosition;
                position.y = -(value.y*0.5f - Table.padding.y - availableColumnSpace*0.5f);
                Table.transform.localPosition = position;
            }
            else
            {
                //2xn
                Table.columns = 2;

                // Items.Length/Table.columns is integer division, so an odd slot count rounds down
                // when centering.
                Table.transform.localPosition = new Vector2((value.x - (Items.Length/Table.columns * defaultItemScale.x + (Items.Length-1)*Table.padding.x))*0.5f,
                                                            -(value.y - Table.columns*(Table.padding.y + defaultItemScale.y))*0.5f);
            }
        }
    }

    public void HideToolButtonsBackgrounds()
    {
        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].BackgroudSprite.gameObject.SetActive(false);
        }
    }

    public Vector2 TopRightCorner
    {
        get { return new Vector2(transform.localPosition.x + Scale.x, transform.localPosition.y); }
    }

    void OnClicked()
    {
        if (Clicked != null)
        {
            Clicked();
        }
    }

    void Awake()
    {
        UIEventListener.Get(Background.gameObject).onClick += (go) => OnClick();
    }

    void OnClick()
    {
        OnClicked();
    }

    public void Init(Recipe recipe, Func<ItemStack, UIAtlas> getAtlasFunc, InventoryPlayer inventory)
    {
        for (int i = 0; i < Items.Length; i++)
        {
            // Slots beyond the recipe's component count, or all slots when recipe is null, are
            // cleared.
            if ((recipe != null) && (i < recipe.Components.Length))
            {
                var itemStack = recipe.Components[i];
                var toolBtn = Items[i];

                int itemCount = inventory.GetItemCount(itemStack.ItemId, itemStack.ItemDurability);
                toolBtn.Init(itemStack, getAtlasFunc(itemStack), (byte)itemCount, 1f);
                // Counts above 99 show as "99+". For example, 150 owned of 4 needed reads "99+/4".
                var itemCountStr = (itemCount)> 99 ? "99+" : itemCount.ToString();
                toolBtn.SetCountLabelText(string.Format("{0}/{1}", itemCountStr, itemStack.StackSize));
            }
            else
            {
                Items[i].Clear();
            }
            
        }
    }
}
