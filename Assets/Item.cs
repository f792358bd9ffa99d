using System;
using System.Collections.Generic;


using UnityEngine;

public abstract class Item
{
    protected static readonly ItemSet ItemSet = ItemSet.Instance;

    private Rect _face;

    protected Item(byte id)
    {
        Id = id;
        CanRepair = true;
        MaxStackSize = 64;
        MaxDurability = 0;
        IsBlock = false;
        Atlas = ItemSet.AtlasItem;
    }

    public Atlas Atlas { get; protected set; }

    public byte Id { get; protected set; }

    public byte MaxStackSize { get; protected set; }
    public short MaxDurability { get; protected set; }
    public bool IsBlock { get; protected set; }
    public string Name { get; protected set; }
    public bool CanRepair { get; protected set; }

    public bool HasSubtypes
    {
        get
        {
            return IsBlock && BlockSet.Instance[Id].GetSubBlocks().Count > 1;
        }
    }

    public int IconIndex { get; protected set; }

    /// <summary>
    ///   Cube for cubic blocks, otherwise a custom shape
    /// </summary>
    public BlockType BlockType
    {
        get
        {
            return IsBlock && BlockSet.Instance[Id] != null && BlockSet.Instance[Id].IsCube
                       ? BlockType.Cube
                       : BlockType.Custom;
        }
    }

    /// <summary>
    ///   Initializes bounds for 16x16 textures
    /// </summary>
    /// <param name = "tc" > Input texture indices in array of two: { x, y } of 16x16 texture </param>
    public void SetFaces(params byte[] tc)
    {
        byte[] faces = { tc[0], tc[1], tc[0], tc[1], tc[0], tc[1], tc[0], tc[1], tc[0], tc[1], tc[0], tc[1] };
        for (int i = 0; i < CubicBlockBuilder.Faces.Length; i++)
        {
            SetFace(ConvertCoords(Atlas, faces[(int)CubicBlockBuilder.Faces[i] * 2], faces[(int)CubicBlockBuilder.Faces[i] * 2 + 1], 1, 1));
        }
    }

    /// <summary>
    ///   Assigns the face <see cref="Rect"/>
    /// </summary>
    /// <param name = "coord" > Face texture coordinates </param>
    private void SetFace(Rect coord)
    {
        _face = coord;
    }

    /// <summary>
    ///   Gets face to use for rendering.
    /// </summary>
    public Rect GetFace()
    {
        return _face;
    }

    public Rect GetPreviewFace(CubeFace cubeFace, byte metaData = 0)
    {
        if (IsBlock) {
            return BlockSet.Instance[Id].GetPreviewFace(cubeFace, metaData);
        }
        return GetFace();
    }

    /// <summary>
    ///   Converts x, y coordinates to Rect coordinates from 16x16 atlas
    /// </summary>
    /// <param name = "x" > x coordinate </param>
    /// <param name = "y" > y coordinate </param>
    /// <returns>Returns <see cref="Rect" /> coordinates</returns>
    protected Rect ConvertCoords(Atlas atlas, short x, short y, float scaleX = 1, float scaleY = 1)
    {
        return ConvertCoords(atlas, x, y, Vector2.zero, scaleX, scaleY);
    }

    protected Rect ConvertCoords(Atlas atlas, short x, short y, Vector2 offset, float scaleX = 1, float scaleY = 1)
    {
        int atlasWidth = atlas.GetWidth();
        int atlasHeight = atlas.GetHeight();

        int faceWidth = atlasWidth / 16;
        int faceHeight = atlasHeight / 16;
        return NGUIMath.ConvertToTexCoords(new Rect((x + offset.x) * faceWidth, (y + offset.y) * faceHeight, faceWidth * scaleX, faceHeight * scaleY),
            atlasWidth, atlasHeight);
    }


    /// <summary>
    ///   Builds tool mesh to use in hand
    /// </summary>
    /// <returns>Returns tool mesh</returns>
    public MeshData BuildTool(byte metaData = 0)
    {
        return IsBlock ? BlockSet.Instance[Id].BuildTool(metaData) : ItemBuilder.BuildItem(this, new Vector3(0, 0.5f, 0), new Vector3(0, -280f, 210));
    }

    /// <summary>
    ///   Builds mesh of the item dropped in the world
    /// </summary>
    /// <returns>Returns drop mesh</returns>
    public MeshData BuildDrop(byte metaData = 0)
    {
        return IsBlock ? BlockSet.Instance[Id].BuildTool(metaData) : ItemBuilder.BuildItem(this, new Vector3(0, 0.1f, 0), new Vector3(0, 0, 180));
    }

    /// <summary>
    ///   Scales droppable item in world
    /// </summary>
    /// <returns>Scale vector</returns>
    public Vector3 DroppabelItemScale
    {
        get
        {
            return IsBlock ? BlockSet.Instance[Id].DroppabelItemScale() : new Vector3(0.5f, 0.5f, 0.5f);
        }
    }

    /// <summary>
    ///   Gets <see cref="Item" /> damage vs <see cref="Entity" />
    /// </summary>
    /// <param name = "entity" > Entity to get damage for </param>
    /// <returns>Returns damage to deal to entity</returns>
    public virtual int GetDamageVsEntity(Entity entity)
    {
        return 1;
    }

    /// <summary>
    ///   Triggers when item hits <see cref="LivingEntity" />. Damages item
    /// </summary>
    /// <param name = "itemStack" > <see cref="ItemStack" /> object </param>
    /// <param name = "livingEntity" >Hit <see cref="LivingEntity" /> object</param>
    /// <param name = "player" > Attacking <see cref="Player" /> object</param>
    /// <returns>Returns true to damage item, false otherwise </returns>
    public virtual bool HitEntity(ItemStack itemStack, LivingEntity livingEntity, Player player)
    {
        return false;
    }

    /// <summary>
    ///   Called when the item is eaten
    /// </summary>
    /// <returns>Returns the resulting item stack</returns>
    public virtual ItemStack OnEaten(ItemStack itemStack, PlayerEntity playerEntity)
    {
        return itemStack;
    }

    /// <summary>
    ///   Gets sub items
    /// </summary>
    public virtual List<ItemStack> GetSubItems()
    {
        List<ItemStack> list;
        if (this.IsBlock)
        {
            list = BlockSet.Instance[GetBlockId(this)].GetSubBlocks();
        } else
        {
            list = new List<ItemStack>();
            list.Add(new ItemStack(Id));
        }
        return list;
    }

    /// <summary>
    ///   Material that uses the item
    /// </summary>
    /// <returns>Returns Material to use for item mesh</returns>
    public Material[] GetMaterial()
    {
        return IsBlock ? AtlasResources.Instance.BlockSetMaterials : AtlasResources.Instance.ItemsMaterials;
    }

    public Item SetItemName(string name)
    {
        Name = name;
        return this;
    }

    public virtual string GetName(byte metaData)
    {
        if (IsBlock)
        {
            return BlockSet.Instance[Id].GetName(metaData);
        }
        return Name;
    }

    public virtual string GetDisplayName(byte metaData)
    {
        if (IsBlock)
        {
            return BlockSet.Instance[Id].GetDisplayName(metaData);
        }
        return Name;
    }

    /// <summary>
    ///   Makes item not to be added to palette
    /// </summary>
    public Item SetDontAddToPallete()
    {
        DontAddToPalette = true;
        return this;
    }

    /// <summary>
    ///   Item can't degrade in the crafting matrix when crafting
    /// </summary>
    public Item SetNoRepair()
    {
        CanRepair = false;
        return this;
    }

    /// <summary>
    ///   Indicates if the item is rendered full 3d
    /// </summary>
    public bool IsFull3D { get; protected set; }

    /// <summary>
    ///   Makes item to be renderered full 3d
    /// </summary>
    public Item SetFull3D()
    {
        IsFull3D = true;
        return this;
    }

    /// <summary>
    ///   Returns the container item, if any
    /// </summary>
    public Item ContainerItem { get; set; }

    /// <summary>
    ///   Returns if item as a container item
    /// </summary>
    public bool HasContainerItem
    {
        get
        {
            return ContainerItem != null;
        }
    }

    public bool DontAddToPalette { get; set; }

    /// <summary>
    ///   Determines if max stack size is > 1 and sets the container item. (Which is the item is the such the wheat seeds returns the wheat
    ///   item when it is used)
    /// </summary>
    /// <param name = "item" > Item which will be returned when the item is used</param>
    public Item SetContainerItem(Item item)
    {
        if (MaxStackSize > 1)
        {
            throw new ArgumentException("Max stack size must be 1 for items with crafting results");
        }
        ContainerItem = item;
        return this;
    }

    /// <summary>
    /// Gets blockId for item. Should be override in inherited class for special items.
    /// </summary>
    protected virtual int GetBlockId(Item item)
    {
        switch (item.Id) {
            case BlockSet.BedItemId:
                return BlockSet.BedBlockId;
            case BlockSet.WoodDoorItemId:
                return BlockSet.WoodDoorId;
            case BlockSet.IronDoorItemId:
                return BlockSet.IronDoorId;
        }

        return item.Id;
    }

    /// <summary>
    ///   Indicates if the item can be used.
    ///   Users right-click with the item in hand to use it.
    /// </summary>
    /// <param name="map">Map that the player is in</param>
    /// <param name="itemStack">ItemStack that is being used</param>
    /// <param name="entity"> The entity the item is being used on</param>
    /// <returns>True if it was used, false to use the block behind if possible</returns>
    public virtual bool OnItemUse(Map map, ItemStack itemStack, Entity entity)
    {
        return false;
    }

    /// <summary>
    ///   Called when a client right-clicks with the item.
    /// </summary>
    /// <param name="map">The map that the player was in</param>
    /// <param name="itemStack">The ItemStack that is being used</param>
    /// <param name="ray">The ray where the user clicked</param>
    public virtual void OnItemUse(Map map, ItemStack itemStack, Ray ray)
    {
        // By default nothing should happen
    }

    /// <summary>
    ///   Called when a block is long pressed.
    /// </summary>
    /// <returns>If the item was used</returns>
    public virtual bool OnItemLongPress(Map map, ItemStack itemStack, Vector3i position)
    {
        return false;
    }

    /// <summary>
    ///   Called when a block is destroyed
    /// </summary>
    /// <returns>If it was successful</returns>
    public virtual bool OnBlockDestroyed(Map map, ItemStack itemStack, byte id, Vector3i position)
    {
        return false;
    }

    /// <summary>
    ///   Gets how strong the item is agains the specified block type
    /// </summary>
    public virtual float GetStrengthVsBlock(Block block)
    {
        return 1;
    }

    public bool IsDamageable()
    {
        return MaxDurability > 0 && !HasSubtypes;
    }

    /// <summary>
    ///   Can the item be repaired?
    /// </summary>
    public bool IsRepairable
    {
        get
        {
            return CanRepair && this.IsDamageable();
        }
    }

    /// <summary>
    ///   Is the item capable of harvesting the block?
    /// </summary>
    public virtual bool CanHarvestBlock(Block block)
    {
        return false;
    }

    /// <summary>
    ///   Amount that can be added to repairing
    /// </summary>
    public virtual int GetItemEnchantability() {
        return 0;
    }
}
