/*
 * Builds and owns the single registry that maps each byte id to an Item, covering both placeable
 * blocks and standalone items. Awake claims the static Instance and destroys any later copy. Init
 * then wraps the blocks from BlockSet.Instance as items and registers every hand-built item
 * through AddItem, which rejects reused ids. The finished table is read through the id and name
 * indexers and the enumerator, while the atlas array and the item atlas material are exposed for
 * rendering. OnDestroy releases the table only for the registered instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Enums;
using protocol;
using UnityEngine;
using Items = Assets.Scripts.Enums.LangResources.Items;

public class ItemSet : MonoBehaviour, IEnumerable<Item>
{
    /// <summary>
    /// Awake copies these inspector references into _atlases, so swapping one of these fields after
    /// Awake does not change the array GetAtlases returns. AtlasItem alone also supplies the
    /// material cached in OnEnable.
    /// </summary>
    public Atlas AtlasItem;
    public Atlas AtlasTransparent;
    public Atlas AtlasTranslucent;
    public Atlas AtlasOpaque;
    /// <summary>
    /// Lookup table indexed directly by item id. With 256 slots every byte id has a place. Blocks
    /// and items share this one id space, so an item id must not match any block id already wrapped
    /// by AddBlockSet. A null slot means the id is unregistered.
    /// </summary>
    private Item[] _items = new Item[256];
    /// <summary>
    /// Fixed order: opaque, transparent, translucent, item. It stays null on an instance destroyed
    /// as a duplicate, because Awake returns before filling it.
    /// </summary>
    private Atlas[] _atlases;
    private BlockSet _blockSet;
    private Material _material;

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    void Awake()
    {
        // Only the first ItemSet to wake becomes the singleton. Any later one destroys its own
        // GameObject and skips initialisation, leaving the original table untouched.
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        _atlases = new[] { AtlasOpaque, AtlasTransparent, AtlasTranslucent, AtlasItem };
        // Init reads from this immediately, so the BlockSet singleton must already exist when this
        // Awake runs; otherwise the first block lookup in AddBlockSet fails.
        _blockSet = BlockSet.Instance;
        Init();
    }

    public static ItemSet Instance { get; private set; }

    void OnDestroy()
    {
        // A duplicate being destroyed must not clear the live registry, so only the registered
        // instance drops its table and the static reference.
        if (Instance != this) return;
        _items = null;
        Instance = null;
    }

    private void Init()
    {
        // Blocks are registered first, so every later AddItem call also checks its id against the
        // block entries and throws if it lands on one.
        AddBlockSet();
        AddItem(new ItemShears(233), new byte[] { 13, 5 }).SetItemName(Items.Shears).SetDontAddToPallete();
        // Tools follow a regular byte pair passed to SetFaces. The first byte rises with the
        // material row (wood 0, stone 1, iron 2, the Emerald-material tools 3, gold 4), and the
        // second with the tool kind (sword 4, shovel 5, pickaxe 6, axe 7, hoe 8).
        AddItem(new ItemSword(158, ToolMaterial.Wood), new byte[] { 0, 4 }).SetItemName(Items.WoodSword).SetDontAddToPallete();
        AddItem(new ItemShovel(159, ToolMaterial.Wood), new byte[] { 0, 5 }).SetItemName(Items.WoodShovel).SetDontAddToPallete();
        AddItem(new ItemPickaxe(160, ToolMaterial.Wood), new byte[] { 0, 6 }).SetItemName(Items.WoodPickAxe).SetDontAddToPallete();
        AddItem(new ItemAxe(161, ToolMaterial.Wood), new byte[] { 0, 7 }).SetItemName(Items.WoodAxe).SetDontAddToPallete();
        AddItem(new ItemHoe(180, ToolMaterial.Wood), new byte[] { 0, 8 }).SetItemName(Items.WoodHoe).SetDontAddToPallete();
        AddItem(new ItemSword(162, ToolMaterial.Stone), new byte[] { 1, 4 }).SetItemName(Items.StoneSword).SetDontAddToPallete();
        AddItem(new ItemShovel(163, ToolMaterial.Stone), new byte[] { 1, 5 }).SetItemName(Items.StoneShovel).SetDontAddToPallete();
        AddItem(new ItemPickaxe(164, ToolMaterial.Stone), new byte[] { 1, 6 }).SetItemName(Items.StonePickAxe).SetDontAddToPallete();
        AddItem(new ItemAxe(165, ToolMaterial.Stone), new byte[] { 1, 7 }).SetItemName(Items.StoneAxe).SetDontAddToPallete();
        AddItem(new ItemHoe(181, ToolMaterial.Stone), new byte[] { 1, 8 }).SetItemName(Items.StoneHoe).SetDontAddToPallete();
        AddItem(new ItemSword(157, ToolMaterial.Iron), new byte[] { 2, 4 }).SetItemName(Items.IronSword).SetDontAddToPallete();
        AddItem(new ItemShovel(146, ToolMaterial.Iron), new byte[] { 2, 5 }).SetItemName(Items.IronShovel).SetDontAddToPallete();
        AddItem(new ItemPickaxe(147, ToolMaterial.Iron), new byte[] { 2, 6 }).SetItemName(Items.IronPickAxe).SetDontAddToPallete();
        AddItem(new ItemAxe(148, ToolMaterial.Iron), new byte[] { 2, 7 }).SetItemName(Items.IronAxe).SetDontAddToPallete();
        AddItem(new ItemHoe(182, ToolMaterial.Iron), new byte[] { 2, 8 }).SetItemName(Items.IronHoe).SetDontAddToPallete();
        // The Diamond-named tools are built on ToolMaterial.Emerald, so their durability, damage
        // and efficiency come from that material. The diamond armour further down uses
        // ArmorMaterial.Diamond.
        AddItem(new ItemSword(166, ToolMaterial.Emerald), new byte[] { 3, 4 }).SetItemName(Items.DiamondSword).SetDontAddToPallete();
        AddItem(new ItemShovel(167, ToolMaterial.Emerald), new byte[] { 3, 5 }).SetItemName(Items.DiamondShovel).SetDontAddToPallete();
        AddItem(new ItemPickaxe(168, ToolMaterial.Emerald), new byte[] { 3, 6 }).SetItemName(Items.DiamondPickAxe).SetDontAddToPallete();
        AddItem(new ItemAxe(169, ToolMaterial.Emerald), new byte[] { 3, 7 }).SetItemName(Items.DiamondAxe).SetDontAddToPallete();
        AddItem(new ItemHoe(183, ToolMaterial.Emerald), new byte[] { 3, 8 }).SetItemName(Items.DiamondHoe).SetDontAddToPallete();
        AddItem(new ItemSword(173, ToolMaterial.Gold), new byte[] { 4, 4 }).SetItemName(Items.GoldSword).SetDontAddToPallete();
        AddItem(new ItemShovel(174, ToolMaterial.Gold), new byte[] { 4, 5 }).SetItemName(Items.GoldShovel).SetDontAddToPallete();
        AddItem(new ItemPickaxe(175, ToolMaterial.Gold), new byte[] { 4, 6 }).SetItemName(Items.GoldPickAxe).SetDontAddToPallete();
        AddItem(new ItemAxe(176, ToolMaterial.Gold), new byte[] { 4, 7 }).SetItemName(Items.GoldAxe).SetDontAddToPallete();
        AddItem(new ItemHoe(184, ToolMaterial.Gold), new byte[] { 4, 8 }).SetItemName(Items.GoldHoe).SetDontAddToPallete();

        // The two doors are the only entries in this list that do not call SetDontAddToPallete.
        AddItem(new ItemDoor(214), new byte[] { 11, 2 }).SetItemName(Items.WoodDoor);

        AddItem(new ItemDoor(220), new byte[] { 12, 2 }).SetItemName(Items.IronDoor);

        AddItem(new ItemBed(232), new byte[] { 13, 2 }).SetItemName(Items.Bed).SetDontAddToPallete();
        AddItem(new ItemRawMaterial(170), new byte[] { 5,3 }).SetItemName(Items.Stick).SetDontAddToPallete();

        AddItem(new ItemRawMaterial(155), new byte[] { 7, 1 }).SetItemName(Items.IronIngot).SetDontAddToPallete();
        AddItem(new ItemRawMaterial(156), new byte[] { 7, 2 }).SetItemName(Items.GoldIngot).SetDontAddToPallete();
        AddItem(new ItemRawMaterial(154), new byte[] { 7, 3 }).SetItemName(Items.DiamondIngot).SetDontAddToPallete();
        AddItem(new ItemCoal(153), new byte[] { 7,0 }).SetItemName(Items.Coal).SetDontAddToPallete();
        AddItem(new ItemFood(237, 3, 0.3f, true), new byte[] { 9, 6 }).SetItemName(Items.RawBeef).SetDontAddToPallete();
        AddItem(new ItemFood(209, 3, 0.3f, true), new byte[] { 7, 5 }).SetItemName(Items.RawPorkchop).SetDontAddToPallete();
        // SetPotionEffect is applied to the food before registration, and its result is what
        // AddItem stores, so the effect is already part of the registered item.
        AddItem(new ItemFood(241, 4, 0.1f, true).SetPotionEffect(Potion.Hunger.Id, 30, 0, 0.8f), new byte[] { 11, 5 }).SetItemName(Items.RottenFlash).SetDontAddToPallete();
        AddItem(new ItemFood(238, 8, 0.8f, true), new byte[] { 10, 6 }).SetItemName(Items.Steak).SetDontAddToPallete();
        AddItem(new ItemFood(210, 8, 0.8f, true), new byte[] { 8, 5 }).SetItemName(Items.CookedPorkchop).SetDontAddToPallete();

        AddItem(new ItemEgg(231), new byte[] { 9, 9 }).SetItemName(Items.Egg).SetDontAddToPallete();

        AddItem(new ItemFood(187, 5, 0.6f, false), new byte[] { 9, 2 }).SetItemName(Items.Bread).SetDontAddToPallete();

        AddItem(new ItemFood(239, 2, 0.3f, true).SetPotionEffect(Potion.Hunger.Id, 30, 0, 0.3f), new byte[] { 9, 7 }).SetItemName(Items.RawChiken).SetDontAddToPallete();
        AddItem(new ItemFood(240, 6, 0.6f, true), new byte[] { 10, 7 }).SetItemName(Items.CookedChiken).SetDontAddToPallete();
        AddItem(new ItemSeedFood(246, 141, 4, 0.6f), new byte[] {6, 6}).SetItemName(Items.Carrot).SetDontAddToPallete();

        AddItem(new ItemSeedFood(242, 142, 1, 0.3f), new byte[] {6, 7}).SetItemName(Items.Potato).SetDontAddToPallete();
        AddItem(new ItemFood(244, 6, 0.6f, false), new byte[] {7, 7}).SetItemName(Items.CookedPotato).SetDontAddToPallete();
        AddItem(new ItemFood(243, 2, 0.3f, false).SetPotionEffect(Potion.Poison.Id, 5, 0, 0.6f), new byte[] { 8, 7 }).SetItemName(Items.PoisonousPotato).SetDontAddToPallete();
        AddItem(new ItemFood(245, 2, 0.8f, false).SetPotionEffect(Potion.Poison.Id, 5, 0, 1.0f), new byte[] { 13, 7 }).SetItemName(Items.SpiderEye).SetDontAddToPallete();
        AddItem(new ItemFood(234, 2, 0.3f, false), new byte[] { 13, 6 }).SetItemName(string.Empty).SetDontAddToPallete();
        // Armour uses the same byte-pair layout as the tools. The first byte is the material row
        // (leather 0, iron 2, diamond 3, gold 4), and the second is the piece (helmet 0, chest 1,
        // legs 2, boots 3).
        AddItem(new ItemArmor(188, ItemArmor.ArmorType.Helmet, ArmorMaterial.Leather), new byte[] { 0, 0 }).SetItemName(Items.LeatherHelmet).SetDontAddToPallete();
        AddItem(new ItemArmor(189, ItemArmor.ArmorType.ChestPlate, ArmorMaterial.Leather), new byte[] { 0, 1 }).SetItemName(Items.LeatherChest).SetDontAddToPallete();
        AddItem(new ItemArmor(190, ItemArmor.ArmorType.Leggins, ArmorMaterial.Leather), new byte[] { 0, 2 }).SetItemName(Items.LeatherLegs).SetDontAddToPallete();
        AddItem(new ItemArmor(191, ItemArmor.ArmorType.Boots, ArmorMaterial.Leather), new byte[] { 0, 3 }).SetItemName(Items.LeatherBoots).SetDontAddToPallete();

        AddItem(new ItemArmor(204, ItemArmor.ArmorType.Helmet, ArmorMaterial.Gold), new byte[] { 4, 0 }).SetItemName(Items.GoldHelmet).SetDontAddToPallete();
        AddItem(new ItemArmor(205, ItemArmor.ArmorType.ChestPlate, ArmorMaterial.Gold), new byte[] { 4, 1 }).SetItemName(Items.GoldChest).SetDontAddToPallete();
        AddItem(new ItemArmor(206, ItemArmor.ArmorType.Leggins, ArmorMaterial.Gold), new byte[] { 4, 2 }).SetItemName(Items.GoldLegs).SetDontAddToPallete();
        AddItem(new ItemArmor(207, ItemArmor.ArmorType.Boots, ArmorMaterial.Gold), new byte[] { 4, 3 }).SetItemName(Items.GoldBoots).SetDontAddToPallete();

        AddItem(new ItemArmor(196, ItemArmor.ArmorType.Helmet, ArmorMaterial.Iron), new byte[] { 2, 0 }).SetItemName(Items.IronHelmet).SetDontAddToPallete();
        AddItem(new ItemArmor(197, ItemArmor.ArmorType.ChestPlate, ArmorMaterial.Iron), new byte[] { 2, 1 }).SetItemName(Items.IronChest).SetDontAddToPallete();
        AddItem(new ItemArmor(198, ItemArmor.ArmorType.Leggins, ArmorMaterial.Iron), new byte[] { 2, 2 }).SetItemName(Items.IronLegs).SetDontAddToPallete();
        AddItem(new ItemArmor(199, ItemArmor.ArmorType.Boots, ArmorMaterial.Iron), new byte[] { 2, 3 }).SetItemName(Items.IronBoots).SetDontAddToPallete();

        AddItem(new ItemArmor(200, ItemArmor.ArmorType.Helmet, ArmorMaterial.Diamond), new byte[] { 3, 0 }).SetItemName(Items.DiamondHelmet).SetDontAddToPallete();
        AddItem(new ItemArmor(201, ItemArmor.ArmorType.ChestPlate, ArmorMaterial.Diamond), new byte[] { 3, 1 }).SetItemName(Items.DiamondChest).SetDontAddToPallete();
        AddItem(new ItemArmor(202, ItemArmor.ArmorType.Leggins, ArmorMaterial.Diamond), new byte[] { 3, 2 }).SetItemName(Items.DiamondLegs).SetDontAddToPallete();
        AddItem(new ItemArmor(203, ItemArmor.ArmorType.Boots, ArmorMaterial.Diamond), new byte[] { 3, 3 }).SetItemName(Items.DiamondBoots).SetDontAddToPallete();
        AddItem(new ItemRawMaterial(224), new byte[] {7, 6}).SetItemName(Items.Leather).SetDontAddToPallete();

        //agriculture
        AddItem(new ItemSeeds(185, 59), new byte[] { 9, 0 }).SetItemName(Items.Seeds).SetDontAddToPallete();
        AddItem(new ItemRawMaterial(186), new byte[] { 9, 1 }).SetItemName(Items.Wheat).SetDontAddToPallete();
        AddItem(new ItemSeeds(235, 104), new byte[] {13, 3}).SetItemName(Items.PumpkinSeeds).SetDontAddToPallete();
        AddItem(new ItemSeeds(236, 105), new byte[] {14, 3}).SetItemName(Items.MelonSeeds).SetDontAddToPallete();
        AddItem(new ItemBucket(215, 0), new byte[] {10, 4}).SetItemName(Items.BucketEmpty).SetDontAddToPallete();
        AddItem(new ItemBucket(216, 8), new byte[] {11, 4}).SetItemName(Items.BucketWater).SetDontAddToPallete();
        AddItem(new ItemBucket(217, 10), new byte[] {12, 4}).SetItemName(Items.BucketLava).SetDontAddToPallete();
        AddItem(new ItemBucketMilk(225), new byte[] {13, 4}).SetItemName(Items.BucketMilk).SetDontAddToPallete();
        AddItem(new ItemRawMaterial(178), new byte[] {8, 1}).SetItemName(Items.Feather).SetDontAddToPallete();
        AddItem(new ItemRawMaterial(177), new byte[] {8, 0}).SetItemName(Items.Silk).SetDontAddToPallete();
    }

    /// <summary>
    /// The slab is installed by hand before the loop, so the loop's null check skips id 44. It
    /// therefore becomes an ItemSlab (half slab 44, double slab 43) instead of a plain ItemBlock,
    /// named from block 44's variant 0.
    /// </summary>
    private void AddBlockSet()
    {
        _items[44] = new ItemSlab(44, 43).SetItemName(_blockSet[44].GetName(0));
        foreach (Block block in _blockSet)
        {
            // Skips ids already filled, such as the slab or a repeated block id, and skips blocks
            // flagged DontAddToPalete. The slots of flagged blocks stay null and remain free for
            // AddItem.
            if (_items[block.Id] != null || block.DontAddToPalete) continue;
            _items[block.Id] = new ItemBlock(block.Id);
            _items[block.Id].SetItemName(block.GetName(0));
        }
    }

    /// <summary>
    /// Rejects an id already present, block or item, with InvalidOperationException. Otherwise it
    /// hands the byte pair to SetFaces, stores the item at its id slot and returns it so setters
    /// can be chained. The check runs before SetFaces, so a rejected item is left unchanged.
    /// </summary>
    private Item AddItem(Item item, params byte[] tc)
    {
        if (_items[item.Id] != null)
        {
            throw new InvalidOperationException("There is already such item id in the set. ID: " + item.Id);
        }
        item.SetFaces(tc);
        _items[item.Id] = item;

        return item;
    }

    public void OnEnable()
    {
        // The item material is re-read from AtlasItem each time the component is enabled.
        // GetMaterial returns null until this has run.
        _material = AtlasItem.GetMaterial();
    }

    public Atlas[] GetAtlases()
    {
        return _atlases;
    }

    /// <summary>
    /// Indices outside 0..255 quietly return null, while an in-range empty slot is logged before
    /// null is returned, so callers must handle null either way. For example, this[300] returns
    /// null with no log, and this[255] logs if nothing was registered there.
    /// </summary>
    public Item this[int index]
    {
        get
        {
            if (index >= 0 && index < _items.Length)
            {
                if (_items[index] == null)
                {
                    Logger.LogForcibly("null ID " + index);
                }
                return _items[index];
            }
            return null;
        }
    }

    public Item this[string name]
    {
        get
        {
            // Linear scan in id order over all slots. The first item whose Name equals the
            // argument wins, so when two items share a name, the lower id is returned.
            for (int i = 0; i < _items.Length; i++)
            {
                if (_items[i] != null && _items[i].Name == name)
                {
                    return _items[i];
                }
            }
            Logger.LogWarning("Unknown tool name: ", name);
            return null;
        }
    }

    public Material GetMaterial()
    {
        return _material;
    }

    public IEnumerator<Item> GetEnumerator()
    {
        // Yields registered items in ascending id order, skipping empty slots.
        return _items.Where(b => b != null).GetEnumerator();
    }
}
