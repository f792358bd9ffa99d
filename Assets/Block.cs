/*
 * Describes one kind of block and the default behaviour that subclasses replace: texture faces,
 * mesh building, placement, breaking and drops, visible-face masks, collision boxes and ray hits.
 * The constructor and the chainable setters fill in the properties. Init must run before SetFaces,
 * because SetFaces turns atlas cells into texture rectangles using the Atlas that Init picks.
 * GetFace reads the six face rectangles that SetFaces stores, after passing the face through
 * TransformFace. The static Clicked event and the BlockSet reference are shared by every block
 * instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Базовый класс для всех блоков. Прямые наследники могут переопределить
/// любой из методов: <see cref="GetFace"/>, <see cref="GetSize"/>, <see cref="InitVertices"/>,
/// <see cref="Build"/>
/// </summary>
public class Block
{
    /// <summary>
    /// Произошло событие клика на блоке.
    /// </summary>
    public static event Action<byte, Vector3i, byte> Clicked;

    /// <summary>
    /// Read from BlockSet.Instance once, when the type is first used, and shared by all subclasses.
    /// </summary>
    protected static readonly BlockSet BlockSet = BlockSet.Instance;
    /// <summary>
    /// Added to every axis of the block size in GetCursorSize, so a 1x1x1 block gets a
    /// 1.01x1.01x1.01 cursor box that sits just outside its faces.
    /// </summary>
    private static readonly Vector3 DefaultCursorSize = new Vector3(0.01f, 0.01f, 0.01f);

    #region Variables

    /// <summary>
    /// Локальные координаты передней поверхности блока
    /// </summary>
    private Rect _forward;

    /// <summary>
    /// Локальные координаты задней поверхности блока
    /// </summary>
    private Rect _back;

    /// <summary>
    /// Локальные координаты правой поверхности блока
    /// </summary>
    private Rect _right;

    /// <summary>
    /// Локальные координаты левой поверхности блока
    /// </summary>
    private Rect _left;

    /// <summary>
    /// Локальные координаты верхней поверхности блока
    /// </summary>
    private Rect _up;

    /// <summary>
    /// Локальные координаты нижней поверхности блока
    /// </summary>
    private Rect _down;

    #endregion


    #region Properties

    /// <summary>
    /// Идентификатор (порядковый номер в <see cref="BlockSet"/>) предмета. Устанавливается
    /// через конструктор
    /// </summary>
    public byte Id { get; private set; }

    /// <summary>
    /// Атлас, где хранится текстура блока. Устанавливается в <see cref="Init"/>
    /// </summary>
    public Atlas Atlas { get; protected set; }

    /// <summary>
    /// Номер атласа блока в списке атласов <see cref="ItemSet"/>. Устанавливается в <see cref="Init"/>
    /// </summary>
    public int AtlasId { get; protected set; }

    /// <summary>
    /// Имя блока. Устанавливается через <see cref="SetName"/>
    /// </summary>
    protected string Name { get; private set; }

    /// <summary>
    /// Материал блока. Определяется и устанавливается через конструктор
    /// </summary>
    public BlockMaterial Material { get; private set; }

    /// <summary>
    /// Позволяет увидеть "сквозь" блок все следующие за ним блоки. Только для чтения
    /// </summary>
    public bool Transparent { get; protected set; }

    /// <summary>
    /// Позволяет увидеть "сквозь" блок, но поверхности блоков, следующие за ним, будут
    /// отрисованы. Устанавливается для жидких материалов
    /// </summary>
    public bool Translucent { get; private set; }

    /// <summary>
    /// Определяет время ломания блока. Значение -1 означает неуничтожимый блок
    /// </summary>
    public float BlockHardness { get; protected set; }

    /// <summary>
    /// Сопротивление (взрывоустойчивость) блока
    /// </summary>
    public float BlockResistance { get; protected set; }

    /// <summary>
    /// Контейнер, с которым может взаимодействовать игрок
    /// </summary>
    public bool BlockContainer { get; protected set; }

    /// <summary>
    /// Скользкость блока.
    /// На обычных блоках равна 0.6
    /// </summary>
    public float Slipperiness { get; set; }

    /// <summary>
    /// Столкновение игрока с блоком
    /// </summary>
    public bool Collidable { get; private set; }

    /// <summary>
    /// Может ли блок быть источником энергии
    /// </summary>
    public bool CanProvidePower { get; protected set; }

    /// <summary>
    /// Куб или обьект
    /// </summary>
    public bool IsCube { get; protected set; }

    /// <summary>
    /// Имеет ли блок тайл
    /// </summary>
    public bool TileProvider
    {
        // True only for subclasses that implement ITileEntityProvider, and CreateTileEntity relies
        // on this before casting.
        get { return this is ITileEntityProvider; }
    }

    /// <summary>
    /// Блоку нужны случайные обновления
    /// </summary>
    public bool NeedsRandomTicks { get; protected set; }

    /// <summary>
    /// Относительная к <see cref="Vector3.zero"/> локальная позиция каждого элемента Куба
    /// </summary>
    public Vector3[][] Vertices { get; private set; }

    /// <summary>
    /// Set to 1 by the constructor; subclasses may change it.
    /// </summary>
    public float IconLocalYScale { get; protected set; }

    /// <summary>
    /// Блок отсутствует в палитре.
    /// </summary>
    public bool DontAddToPalete { get; private set; }

    #endregion


    /// <summary>
    /// Transparent and Translucent come from the material, and a liquid material makes the block
    /// translucent. BlockHardness and BlockResistance stay 0 until SetHardness or SetResistance is
    /// called.
    /// </summary>
    public Block(byte id, BlockMaterial material)
    {
        Id = id;
        Material = material;
        Transparent = material.Transparent;
        Slipperiness = 0.6f;
        CanProvidePower = false;
        Collidable = true;
        BlockContainer = false;
        Translucent = material.Liquid;
        IsCube = true;
        IconLocalYScale = 1f;
    }

    /// <summary>
    /// Назначает данный блок определенному атласу, определяет номер этого атласа
    /// и инициализирует вершины блока.
    /// </summary>
    public virtual void Init(ItemSet itemSet)
    {
        // Translucent is tested first, so a liquid goes to the translucent atlas whatever its
        // Transparent value is.
        if (Translucent)
        {
            Atlas = itemSet.AtlasTranslucent;
        }
        else
        {
            Atlas = Transparent ? itemSet.AtlasTransparent : itemSet.AtlasOpaque;
        }

        // The index comes from the atlas array, and Array.IndexOf gives -1 if the chosen atlas is
        // not in that array.
        AtlasId = Array.IndexOf(itemSet.GetAtlases(), Atlas);
        // InitVertices is virtual, so a subclass's own vertex set is stored here.
        Vertices = InitVertices();
    }

    /// <summary>
    /// Позволяет установить уровень сопротивления (взрывоустойчивости) блока
    /// </summary>
    /// <param name="resistance">Сопротивление; сохраняется умноженным на 3</param>
    public Block SetResistance(float resistance)
    {
        // The value is stored three times larger: SetResistance(5) gives BlockResistance 15.
        BlockResistance = resistance*3;
        return this;
    }

    /// <summary>
    /// Позволяет установить время ломания блока
    /// </summary>
    /// <param name="hardness">Твердость; сопротивление поднимается минимум до твердости, умноженной на 5</param>
    public Block SetHardness(float hardness)
    {
        BlockHardness = hardness;
        // Hardness raises resistance to at least five times its value but never lowers it.
        // SetHardness(2) lifts resistance to 10 unless it is already higher, and a later
        // SetResistance call overwrites it either way.
        if (BlockResistance < hardness*5)
            BlockResistance = hardness*5;
        return this;
    }

    /// <summary>
    /// Позволяет установить блок в режим "неуничтожимого".
    /// <para>Не имеет логического отключения, так как односторонний процесс.</para>
    /// </summary>
    /// <remarks>
    /// Вызывает <see cref="SetHardness"/> с параметром -1
    /// </remarks>
    public Block SetBlockUnbreakable()
    {
        // -1 is the marker that CanBlockBreak and BreakBlock look for; the resistance floor
        // becomes -5, so resistance is left as it was.
        SetHardness(-1.0F);
        return this;
    }

    /// <summary>
    /// Позволяет установить имя предмету для его дальнейшей удобной идентификации
    /// </summary>
    /// <param name="name">Имя блока</param>
    public Block SetName(string name)
    {
        Name = name;
        return this;
    }

    /// <summary>
    /// Возвращает установленное имя предмета
    /// </summary>
    /// <param name="metaData">Мета-информация конкретного подтипа предмета</param>
    public virtual string GetName(byte metaData = 0)
    {
        return Name;
    }

    /// <summary>
    /// By default the metadata is ignored and the same Name is returned as by GetName.
    /// </summary>
    public virtual string GetDisplayName(byte metaData = 0)
    {
        return Name;
    }

    /// <summary>
    /// Позволяет указать другой <see cref="Id"/> предмета, который будет занесен в инвентарь
    /// при добыче данного блока.
    /// </summary>
    public virtual byte IdDropped(byte blockMetaData)
    {
        // By default the block drops itself; GetDropBlocks calls this to decide both the item
        // lookup and the stack id.
        return Id;
    }

    /// <summary>
    /// GetDropBlocks makes this many single-item stacks.
    /// </summary>
    public virtual int QuantityDropped()
    {
        return 1;
    }

    public virtual bool CanBePlaced(Map map, CardinalDirections side, Vector3i hitPosition)
    {
        // The new block goes into the cell next to the hit block on the clicked side.
        var placedBlockPosition = hitPosition + side;
        var placedBlock = map.GetBlock(placedBlockPosition);
        // Blocks can never be placed in the spawn chunk, whatever occupies the target cell.
        bool isSpawn = map.GetChunk(Chunk.ToChunkPosition(placedBlockPosition)).IsSpawnChunk;
        // Placement is allowed when the target cell has no block or its material is replaceable.
        return (placedBlock == null || placedBlock.Material.Replaceable) && !isSpawn;
    }

    public virtual void OnBlockAdded(Map map, int x, int y, int z)
    {
    }

    protected virtual void OnBlockClicked(byte blockId, Vector3i position, byte metadata)
    {
        // Nothing is raised when no handler is subscribed.
        if (Clicked != null)
            Clicked(blockId, position, metadata);
    }

    public virtual bool OnBlockActivated(Map map, Vector3i position, byte metadata)
    {
        // False means the activation was not handled by this block.
        return false;
    }

    public virtual void OnNeighborBlockChange(Map map, Vector3i position)
    {
    }


    /// <summary>
    /// Возвращает список предметов, выпадающих при добыче блока
    /// </summary>
    public virtual List<ItemStack> GetDropBlocks(byte blockMetaData)
    {
        var blocks = new List<ItemStack>();
        // When no item exists for the dropped id, the result is an empty list.
        var item = ItemSet.Instance[IdDropped(blockMetaData)];
        if (item == null)
            return blocks;
        // Metadata is kept on the stack only if the item has subtypes; otherwise every stack gets
        // subtype 0.
        var subblock = item.HasSubtypes ? blockMetaData : (byte) 0;
        // Each stack holds one item, so a QuantityDropped of 3 produces three stacks of count 1.
        // QuantityDropped is called again on every iteration.
        for (var i = 0; i < QuantityDropped(); i++)
        {
            var stack = new ItemStack(IdDropped(blockMetaData), 1, subblock);
            blocks.Add(stack);
        }
        return blocks;
    }

    public virtual void DropBlockAsItem(Map map, Vector3i position)
    {
        // The metadata is read from the map at call time, so this has to run while the block's
        // data is still at that position.
        map.DoBlockHarvested(position, GetDropBlocks(map.GetBlockData(position).Data), Id);
    }

    public void HarvestBlock(Map map, Vector3i position)
    {
        // Non-virtual entry point that forwards to the overridable DropBlockAsItem.
        DropBlockAsItem(map, position);
    }

    public virtual void UpdateTick(Map map, Vector3i pos)
    {
    }

    public virtual void GenerateParticle(Map map, Vector3i pos)
    {
    }

    public virtual CubeFace TransformFace(CubeFace localFace, CardinalDirections dir)
    {
        // By default there is no rotation, so every direction maps a face to itself.
        return localFace;
    }

    public virtual Vector3i GetAlphaCoords(CubeFace face)
    {
        // Transparent blocks return the zero vector. Others return the unit direction of the face,
        // taken from Vector3i.Directions at the face's numeric value.
        return Transparent ? Vector3i.Zero : Vector3i.Directions[(int) face];
    }

    public virtual Vector3 GetSize(BlockData blockData)
    {
        // A full 1x1x1 block, which GetCursorSize, the collision box and the ray trace all build
        // on.
        return Vector3.one;
    }

    public virtual Vector3 GetCursorSize(BlockData blockData)
    {
        return GetSize(blockData) + DefaultCursorSize;
    }

    public virtual Vector3 GetCenterOffset(BlockData blockData)
    {
        return Vector3.zero;
    }

    public virtual Vector3 GetCursorCenterOffset(BlockData blockData)
    {
        // The cursor is centred with the same offset as the block itself.
        var sizeOffset = GetCenterOffset(blockData);
        return sizeOffset;
    }

    protected Rect ConvertCoords(Atlas atlas, short x, short y, float scaleX = 1, float scaleY = 1)
    {
        // The same as the overload below with a zero offset.
        return ConvertCoords(atlas, x, y, Vector2.zero, scaleX, scaleY);
    }

    protected Rect ConvertCoords(Atlas atlas, short x, short y, Vector2 offset, float scaleX = 1, float scaleY = 1)
    {
        int atlasWidth = atlas.GetWidth();
        int atlasHeight = atlas.GetHeight();
        // The atlas is treated as a 16x16 grid of equal cells, using integer division. For a
        // 256-pixel atlas each cell is 16 pixels, so cell (3, 2) with no offset starts at pixel
        // (48, 32). That 16x16 rectangle is then converted to texture coordinates relative to the
        // atlas size, and scaleX or scaleY shrinks the cell, for example 0.5 for half its width.
        int cellWidth = atlasWidth/16;
        int cellHeight = atlasHeight/16;
        return NGUIMath.ConvertToTexCoords(new Rect((x + offset.x)*cellWidth, (y + offset.y)*cellHeight,
                                                    cellWidth*scaleX,
                                                    cellHeight*scaleY), atlasWidth, atlasHeight);
    }

    protected virtual Vector3[][] InitVertices()
    {
        // The default cube vertex set from CubicBlockBuilder; Init stores whatever this returns in
        // Vertices.
        return CubicBlockBuilder.SimpleCubeVertices;
    }

    public virtual BlockMetaData GetMetaData(CardinalDirections direction, Map map, Vector3i cursorPos)
    {
        // By default the placement direction, map and cursor are ignored, and the default metadata
        // value is returned.
        return default(BlockMetaData);
    }

    public virtual bool Build(Vector3i localPos, Vector3i worldPos, Map map,
                              MeshData mesh, bool onlyLight, BlockData blockData, Block block, CubeFace? onlyFace = null)
    {
        // The default mesh is the simple cube, and the builder's return value is passed back
        // unchanged.
        return CubicBlockBuilder.BuildSimpleCube(localPos, worldPos, map, mesh, onlyLight, blockData, block, onlyFace);
    }

    public virtual MeshData BuildTool(byte metaData = 0)
    {
        // Builds the mesh for the block shown as a held item, with the given metadata.
        return CubicBlockBuilder.BuildCubeTool(this, metaData);
    }

    public virtual Vector3 DroppabelItemScale()
    {
        return new Vector3(0.3f, 0.3f, 0.3f);
    }


    /// <summary>
    /// Установка граней для блока. Возможны один из ниже следующих массивов координат на атласе:
    /// <para>{ [Бока], [Верх], [Низ] } - 6 чисел</para>
    /// <para>{ [Бока], [Верх и низ] } - 4 числа</para>
    /// <para>{ [Все грани] } - 2 числа</para>
    /// <para>{ по паре координат на каждую грань } - 12 чисел</para>
    /// </summary>
    /// <param name="tc">Размер массива: 2, 4, 6 или 12</param>
    public virtual void SetFaces(params Byte[] tc)
    {
        Byte[] set;
        // Every case expands the input to twelve bytes: one (x, y) cell pair for each face value 0
        // to 5. Lengths other than 2, 4, 6 and 12 throw.
        switch (tc.Length)
        {
            case 6:
                // SetFaces(3,0, 1,0, 2,0) gives pairs 0 to 3 the cell (3,0), pair 4 the cell (1,0)
                // and pair 5 the cell (2,0).
                set = new Byte[] {tc[0], tc[1],  tc[0], tc[1],  tc[0], tc[1],  tc[0], tc[1],  tc[2], tc[3],  tc[4], tc[5]};
                break;
            case 4:
                // Pairs 0 to 3 get the first cell, and pairs 4 and 5 share the second cell.
                set = new Byte[] {tc[0], tc[1],  tc[0], tc[1],  tc[0], tc[1],  tc[0], tc[1],  tc[2], tc[3],  tc[2], tc[3]};
                break;
            case 2:
                set = new Byte[] {tc[0], tc[1],  tc[0], tc[1],  tc[0], tc[1],  tc[0], tc[1],  tc[0], tc[1],  tc[0], tc[1]};
                break;
            case 12:
                // With twelve bytes the caller's array is used as given, one pair per face value
                // in order.
                set = tc;
                break;
            default:
                throw new ArgumentOutOfRangeException("tc", "Block " + Name + " (" + Id + ") contains incompartible faces params!");
        }

        // Each face reads its pair at index face*2 and converts it with the current Atlas, so Init
        // must already have set that atlas.
        foreach (var face in CubicBlockBuilder.Faces)
        {
            SetFace(ConvertCoords(Atlas, set[(int) face*2], set[(int) face*2 + 1]), face);
        }
    }

    private void SetFace(Rect coord, CubeFace face)
    {
        // Face values outside the six cases are ignored, and no field changes.
        switch (face)
        {
            case CubeFace.Front:
                _forward = coord;
                break;
            case CubeFace.Back:
                _back = coord;
                break;
            case CubeFace.Right:
                _right = coord;
                break;
            case CubeFace.Left:
                _left = coord;
                break;
            case CubeFace.Top:
                _up = coord;
                break;
            case CubeFace.Bottom:
                _down = coord;
                break;
        }
    }


    public virtual Rect GetPreviewFace(CubeFace face, byte metaData = 0)
    {
        // Previews always use the North orientation.
        return GetFace(face, CardinalDirections.North, metaData);
    }

    public virtual Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
    {
        // The face is transformed first, so a rotated block returns the texture that belongs at
        // that side after rotation.
        face = TransformFace(face, dir);

        switch (face)
        {
            case CubeFace.Front:
                return _forward;
            case CubeFace.Back:
                return _back;
            case CubeFace.Right:
                return _right;
            case CubeFace.Left:
                return _left;
            case CubeFace.Top:
                return _up;
            case CubeFace.Bottom:
                return _down;
            default:
                // Only the six faces are valid; any other value throws.
                throw new ArgumentOutOfRangeException("face");
        }
    }

    public virtual CardinalDirections GetDirection(int direction)
    {
        // By default every direction code maps to North.
        return CardinalDirections.North;
    }


    /// <summary>
    /// Вода?
    /// </summary>
    public bool IsWater()
    {
        // Identifies the block by these two fixed ids only, not by its material.
        return Id == 8 || Id == 9;
    }

    public virtual bool IsPlacedRelativePlayer()
    {
        return true;
    }

    /// <summary>
    /// Ложь, если блок неуничтожим (см. <see cref="Block.BlockHardness"/>)
    /// </summary>
    public bool CanBlockBreak()
    {
        // Mathf.Approximately is used so that the -1 hardness marker still matches after float
        // rounding.
        return !Mathf.Approximately(BlockHardness, -1.0F);
    }

    /// <summary>
    /// Данный метод вызывается в тех случаях, когда игрок ломает блок.
    /// </summary>
    /// <param name="particlesLight">Если не null, то будут созданы партиклы, с заданным светом</param>
    /// <param name="sendEvent">Если true, вызывает событие установки блока для синхронизации</param>
    /// <returns>Если true - был сломан блок</returns>
    public virtual bool BreakBlock(Map map, Vector3i position, float? particlesLight = null, bool sendEvent = true)
    {
        // An unbreakable block leaves the map unchanged and reports false.
        if (Mathf.Approximately(BlockHardness, -1.0F))
        {
            return false;
        }

        // The data is read before removal, so the particles and the event below still see the old
        // block id and metadata.
        var data = map.GetBlockData(position);
        if (particlesLight != null && BlockCrushParticles.Instance != null)
        {
            BlockCrushParticles.Instance.ShowCrashParticles(position, data, particlesLight.Value);
        }
        map.RemoveBlock(position);


        if (sendEvent)
        {
            // The removed block's id and metadata from before removal are sent, and the id is sent
            // as 0 when that data has no block.
            map.OnSetBlock(position, 0, data.Block == null ? (byte) 0 : data.Id, 0, data.Data);
        }

        if (NeedGenerateParticles)
        {
            Vector2i chunkPos = Chunk.ToChunkPosition(position);
            Chunk ch = map.GetChunk(chunkPos);
            // Only the first entry at this position is removed, and the loop stops right after
            // that change to the list.
            int count = ch.NeedParticlesBlockList.Count;
            for (int i = 0; i < count; i++)
            {
                InteractableItem item = ch.NeedParticlesBlockList[i];
                if (item.Position == position)
                {
                    ch.OnRemoveNeedParticlesBlock(item);
                    break;
                }
            }
        }

        return true;
    }

    public bool HasTileEntity(int metadata)
    {
        // The metadata is ignored; the answer depends only on the block's type.
        return TileProvider;
    }

    public TileEntity CreateTileEntity(Map map, int metadata)
    {
        if (!TileProvider)
            return null;

        // The cast holds because TileProvider was just checked.
        return ((ITileEntityProvider) this).CreateNewTileEntity(map);
    }


    public virtual byte GetVisibleFaces(BlockData blockData, Vector3i worldPos, Map map,
                                        CubeFace? onlyFace = null)
    {
        // Bit i is set when the face toward Vector3i.Directions[i] is visible. For example, if
        // only the neighbour at index 2 counts as open, the result is 1 << 2 = 4.
        byte faces = 0;
        Vector3i localPosition = Chunk.ToLocalPosition(worldPos);
        Vector2i chunkPos = Chunk.ToChunkPosition(worldPos);
        Chunk chunk = map.GetChunk(chunkPos);
        for (int i = 0; i < Vector3i.Directions.Length; i++)
        {
            // With onlyFace given, only that face's bit can be set.
            if (onlyFace != null && onlyFace.Value != (CubeFace) i)
                continue;
            BlockData adjacentBlock;
            Vector3i adjacentPos = localPosition + Vector3i.Directions[i];
            // Chunks span 16 x 256 x 16 local cells. Neighbours inside that range are read
            // straight from this chunk, and the others go through the map, which can reach other
            // chunks.
            if (adjacentPos.x >= 0 && adjacentPos.x < 16 &&
                adjacentPos.y >= 0 && adjacentPos.y < 256 &&
                adjacentPos.z >= 0 && adjacentPos.z < 16)
            {
                adjacentBlock = chunk.GetBlock(adjacentPos);
            }
            else
            {
                adjacentBlock = map.GetBlockData(worldPos + Vector3i.Directions[i]);
            }

            // Neighbours with id 255 never expose a face.
            if (adjacentBlock.Id == 255) continue;
            var adjacentSlab = adjacentBlock.Block as StoneSlabBlock;
            // A face is shown next to id 0, next to a single slab, or next to a transparent block
            // of a different id. Two touching transparent blocks of the same id hide the face
            // between them.
            if (adjacentBlock.Id == 0 ||
                (adjacentBlock.IsTransparent && adjacentBlock.Id != blockData.Id) ||
                (adjacentSlab != null && !adjacentSlab.IsDoubleSlab))
                faces |= (byte) (1 << i);
        }
        return faces;
    }

    public Block SetDontAddToPalette()
    {
        // One-way flag; no method clears it again.
        DontAddToPalete = true;
        return this;
    }

    /// <summary>
    /// Список подтипов блока для размещения в инвентаре.
    /// Наследники с подтипами добавляют их через allStack.Add(new ItemStack([...]))
    /// </summary>
    public virtual List<ItemStack> GetSubBlocks()
    {
        var allStack = new List<ItemStack>();
        // The default list holds one stack of this block with count 1 and metadata 0.
        allStack.Add(new ItemStack(Id, 1, 0));
        return allStack;
    }

    /// <summary>
    /// BreakBlock uses this flag to remove the block's entry from its chunk's particle list.
    /// </summary>
    public bool NeedGenerateParticles { get; protected set; }

    #region Plants

    public bool CanSustainPlant(Map map, int x, int y, int z, CardinalDirections side, IPlantable plant)
    {
        // The plant is queried one cell above this block, at (x, y + 1, z).
        var plantID = plant.GetPlantId(map, x, y + 1, z);
        var plantType = plant.GetPlantType(map, x, y + 1, z);
        // A flower's own block-id rule is checked first, and when it accepts this id the plant
        // type is not considered.
        if (plant is FlowerBlock && ((FlowerBlock) plant).CanThisPlantGrowOnThisBlockId(Id))
            return true;
        switch (plantType)
        {
            case EnumPlantType.Crop:
                return Id == 60;

            case EnumPlantType.Plains:
                return Id == 2 || Id == 3;

            case EnumPlantType.Water:
                // A water plant needs the block at (x, y, z) to be water with metadata 0.
                return map.GetBlock(x, y, z).Material == BlockMaterial.Water &&
                    map.GetBlockData(x, y, z).Data == 0;
            case EnumPlantType.Beach:
                bool isValidBlockBelow = (Id == 2 || Id == 3 || Id == 12);
                // A beach plant also needs water in at least one of the four horizontal neighbours
                // at the same height; diagonals and the cells above and below are not checked.
                bool isBlockNearWater = map.GetBlock(x - 1, y, z).Material == BlockMaterial.Water ||
                                        map.GetBlock(x + 1, y, z).Material == BlockMaterial.Water ||
                                        map.GetBlock(x, y, z - 1).Material == BlockMaterial.Water ||
                                        map.GetBlock(x, y, z + 1).Material == BlockMaterial.Water;
                return isValidBlockBelow && isBlockNearWater;
        }

        // Any other plant type is rejected.
        return false;
    }

    public bool IsFertile(Map map, int x, int y, int z)
    {
        // True only for id 60 when the metadata at that position is above 0.
        return Id == 60 && map.GetBlockData(x, y, z).Data > 0;
    }

    #endregion

    #region Block bounds

    public virtual void OnEntityCollidedWithBlock(Map map, int x, int y, int z, Entity entity)
    {
        
    }

    public virtual void AddCollisionBoxesToList(Map map, int x, int y, int z, AABB entityAABB,
                                                List<AABB> collisionList, Entity entity)
    {
        BlockData blockData = map.GetBlockData(x, y, z);
        AABB aabb = GetCollisionBoundingBox(blockData, x, y, z);
        // A box is added only when it exists, overlaps the entity's box, and the block data counts
        // as an obstacle.
        if (aabb != null && entityAABB.IntersectWith(aabb) && blockData.IsObstacle)
        {
            collisionList.Add(aabb);
        }
    }

    public AABB GetCollisionBoundingBox(BlockData blockData, int x, int y, int z)
    {
        // The box is centred on (x, y, z) and then shifted by the centre offset. A 1x1x1 block at
        // (5, 6, 7) with no offset spans (4.5, 5.5, 6.5) to (5.5, 6.5, 7.5). The box is taken from
        // AABB.AABBPool.
        Vector3 size = GetSize(blockData);
        Vector3 off = GetCenterOffset(blockData);
        Vector3 halfSize = size*0.5f;
        return AABB.AABBPool.GetAABB(x - halfSize.x + off.x, y - halfSize.y + off.y, z - halfSize.z + off.z,
                                     x + halfSize.x + off.x, y + halfSize.y + off.y, z + halfSize.z + off.z);
    }

    public AABB GetCollisionBoundingBox(BlockData blockData, Vector3i pos)
    {
        // Unpacks the vector into the integer overload.
        return GetCollisionBoundingBox(blockData, pos.x, pos.y, pos.z);
    }

    public virtual void VelocityToAddToEntity(Map map, int x, int y, int z, Entity entity, ref Vector3 velocityVector)
    {
        
    }

    #region Collision ray trace

    /// <summary>
    /// Moves the ray into the block's local space and tests it against the six planes of the box.
    /// Hits that fall outside a face's rectangle are dropped, the one nearest the start is kept,
    /// and it is moved back to world space with a side code. Returns null when nothing is hit.
    /// </summary>
    public MovingObjectPosition CollisionRayTrace(Map map, int x, int y, int z, Vector3 pos,
                                                  Vector3 nextPos, BlockData blockData)
    {
        Vector3 off = new Vector3(-x, -y, -z);
        pos += off;
        nextPos += off;

        Vector3 size = GetSize(blockData);
        Vector3 centerOff = GetCenterOffset(blockData);

        // Each axis spans from the centre offset to size minus offset, so a unit block with no
        // offset spans 0 to 1 on every axis.
        float upLimit = centerOff.x;
        float downLimit = size.x - centerOff.x;
        float northLimit = centerOff.y;
        float southLimit = size.y - centerOff.y;
        float eastLimit = centerOff.z;
        float westLimit = size.z - centerOff.z;

        Vector3? upIntermediate = pos.GetIntermediateWithXValue(nextPos, upLimit);
        Vector3? downIntermediate = pos.GetIntermediateWithXValue(nextPos, downLimit);
        Vector3? northIntermediate = pos.GetIntermediateWithYValue(nextPos, northLimit);
        Vector3? southIntermediate = pos.GetIntermediateWithYValue(nextPos, southLimit);
        Vector3? eastIntermediate = pos.GetIntermediateWithZValue(nextPos, eastLimit);
        Vector3? westIntermediate = pos.GetIntermediateWithZValue(nextPos, westLimit);

        // Each plane hit is kept only if it lies within the other two axes' bounds; a null hit
        // also fails the test.
        if (!IsVecInYZ(upIntermediate, northLimit, southLimit, eastLimit, westLimit))
            upIntermediate = null;
        if (!IsVecInYZ(downIntermediate, northLimit, southLimit, eastLimit, westLimit))
            downIntermediate = null;
        if (!IsVecInXZ(northIntermediate, upLimit, downLimit, eastLimit, westLimit))
            northIntermediate = null;
        if (!IsVecInXZ(southIntermediate, upLimit, downLimit, eastLimit, westLimit))
            southIntermediate = null;
        if (!IsVecInXY(eastIntermediate, upLimit, downLimit, northLimit, southLimit))
            eastIntermediate = null;
        if (!IsVecInXY(westIntermediate, upLimit, downLimit, northLimit, southLimit))
            westIntermediate = null;

        Vector3? vector = null;

        // The comparisons are strict, so when two hits are equally far from the start, the one
        // checked first is kept.
        if (upIntermediate != null &&
            (vector == null || pos.SquareDistanceTo(upIntermediate.Value) < pos.SquareDistanceTo(vector.Value)))
            vector = upIntermediate;

        if (downIntermediate != null &&
            (vector == null || pos.SquareDistanceTo(downIntermediate.Value) < pos.SquareDistanceTo(vector.Value)))
            vector = downIntermediate;

        if (northIntermediate != null &&
            (vector == null || pos.SquareDistanceTo(northIntermediate.Value) < pos.SquareDistanceTo(vector.Value)))
            vector = northIntermediate;

        if (southIntermediate != null &&
            (vector == null || pos.SquareDistanceTo(southIntermediate.Value) < pos.SquareDistanceTo(vector.Value)))
            vector = southIntermediate;

        if (eastIntermediate != null &&
            (vector == null || pos.SquareDistanceTo(eastIntermediate.Value) < pos.SquareDistanceTo(vector.Value)))
            vector = eastIntermediate;

        if (westIntermediate != null &&
            (vector == null || pos.SquareDistanceTo(westIntermediate.Value) < pos.SquareDistanceTo(vector.Value)))
            vector = westIntermediate;

        if (vector == null)
            return null;


        int side = -1;

        // Later checks overwrite earlier ones, so when two candidates hold the same point, the
        // last matching plane decides the side.
        if (vector == upIntermediate)
            side = (int) CardinalDirections.Bottom;
        if (vector == downIntermediate)
            side = (int) CardinalDirections.Top;
        if (vector == northIntermediate)
            side = (int) CardinalDirections.South;
        if (vector == southIntermediate)
            side = (int) CardinalDirections.North;
        if (vector == eastIntermediate)
            side = (int) CardinalDirections.West;
        if (vector == westIntermediate)
            side = (int) CardinalDirections.East;

        // Undoes the earlier shift so the hit point is in world coordinates again.
        vector -= off;

        // The block coordinates are passed as zeros; only the side and the world-space hit point
        // carry information.
        var result = new MovingObjectPosition(0, 0, 0, side, vector.Value);
        return result;
    }

    private bool IsVecInYZ(Vector3? vec, float minY, float maxY, float minZ, float maxZ)
    {
        // The bounds are inclusive, so a point exactly on a face edge counts as inside.
        return vec != null && vec.Value.y >= minY && vec.Value.y <= maxY && vec.Value.z >= minZ && vec.Value.z <= maxZ;
    }

    private bool IsVecInXZ(Vector3? vec, float minX, float maxX, float minZ, float maxZ)
    {
        return vec != null && vec.Value.x >= minX && vec.Value.x <= maxX && vec.Value.z >= minZ && vec.Value.z <= maxZ;
    }

    private bool IsVecInXY(Vector3? vec, float minX, float maxX, float minY, float maxY)
    {
        return vec != null && vec.Value.x >= minX && vec.Value.x <= maxX && vec.Value.y >= minY && vec.Value.y <= maxY;
    }

    #endregion

    #endregion
}
