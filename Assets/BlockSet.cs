/*
 * Builds, once per process, a lookup table of game blocks indexed by byte id, and exposes the
 * block and item id constants that share that byte space. The first read of Instance runs the
 * private constructor. That constructor calls Init, which registers each block through AddBlock,
 * and then reads three atlas materials from ItemSet.Instance, so ItemSet must be usable before
 * BlockSet is first touched. Callers then fetch blocks with the int or string indexer, test ids
 * with IsPresent, or enumerate the registered blocks. Two static dictionaries map some block ids
 * to the item they drop and to a light value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Enums;
using UnityEngine;
public class BlockSet : IEnumerable<Block> {
	/// <summary>
	/// One slot for every possible byte value, so any byte id indexes without a bounds check; an
	/// int argument outside 0..255 (other than the special cases handled first) throws
	/// IndexOutOfRangeException in the indexer and in IsPresent.
	/// </summary>
	private readonly Block[] _blocks = new Block[256];

	/// <summary>
	/// Private, so the only instance is the one Instance builds and caches.
	/// </summary>
	private BlockSet () {
		// Blocks are registered before Materials is filled, so Materials is still null while Init
		// and each block's Init run.
		Init ();

		// Positions are fixed by the lines below: 0 is the opaque atlas, 1 the transparent one and
		// 2 the translucent one.
		Materials = new Material[3];
		Materials[0] = ItemSet.Instance.AtlasOpaque.Material;
		Materials[1] = ItemSet.Instance.AtlasTransparent.Material;
		Materials[2] = ItemSet.Instance.AtlasTranslucent.Material;
	}

	/// <summary>
	/// The non-generic enumerator forwards to the generic one, so both skip empty slots in the same
	/// way.
	/// </summary>
	IEnumerator IEnumerable.GetEnumerator () {
		return GetEnumerator ();
	}

	/// <summary>
	/// Each call stores one block at the slot given by its id; order between calls does not change
	/// the table, but a repeated id makes AddBlock throw. The byte arguments after the block go to
	/// SetFaces as texture coordinates, in counts from two to fourteen. For example, stone passes
	/// 1,0, dirt with grass passes three pairs, and the bed passes seven. The chained setters run
	/// on the block AddBlock returns.
	/// </summary>
	private void Init () {
		// Normal blocks
		AddBlock (new StoneBlock (StoneId), 1, 0).SetHardness (1.5F).SetResistance (10.0F).SetName (LangResources.Blocks.StoneBlock);
		AddBlock (new DirtWithGrassBlock (DirtWithGrassId), 3, 0, 0, 0, 2, 0).SetHardness (0.6F).SetName (LangResources.Blocks.DirtWithGrassBlock);
		AddBlock (new DirtBlock (DirtId), 2, 0).SetHardness (0.5F).SetName (LangResources.Blocks.Dirt);

		AddBlock (new Block (CobbleId, BlockMaterial.Rock), 0, 1).SetHardness (2.0F).SetResistance (10.0F).SetName (LangResources.Blocks.CobbleStone);
		AddBlock (new WoodenPlanksBlock (WoodenPlanksId), 4, 0).SetHardness (2.0F).SetResistance (5.0F).SetName (LangResources.Blocks.WoodOakPlanks);
		// Bedrock gets no hardness value, only SetBlockUnbreakable, a resistance of 6000000 and
		// exclusion from the palette.
		AddBlock (new Block (BedrockId, BlockMaterial.Rock), 1, 1).SetBlockUnbreakable ().SetResistance (6000000.0F).SetName (LangResources.Blocks.BedRock).SetDontAddToPalette ();
		// Flowing and still water share coordinates 15,12, and the two lava blocks share 15,15.
		// Only the still variants are kept out of the palette. Flowing lava has hardness 0 while
		// the other three have 100.
		AddBlock (new FlowingBlock (WaterId, BlockMaterial.Water), 15, 12).SetHardness (100.0F).SetName (LangResources.Blocks.Water);
		AddBlock (new StationaryBlock (StillWaterId, BlockMaterial.Water), 15, 12).SetHardness (100.0F).SetName (LangResources.Blocks.StillWater).SetDontAddToPalette ();
		AddBlock (new FlowingBlock (LavaId, BlockMaterial.Lava), 15, 15).SetHardness (0.0F).SetName (LangResources.Blocks.Lava);
		AddBlock (new StationaryBlock (StillLavaId, BlockMaterial.Lava), 15, 15).SetHardness (100.0F).SetName (LangResources.Blocks.StillLava).SetDontAddToPalette ();
		AddBlock (new SandBlock (SandId), 2, 1).SetHardness (0.5F).SetName (LangResources.Blocks.Sand);
		AddBlock (new GravelBlock (GravelId), 3, 1).SetHardness (0.6F).SetName (LangResources.Blocks.Gravel);

		AddBlock (new OreBlock (GoldOreId), 0, 2).SetHardness (3.0F).SetResistance (5.0F).SetName (LangResources.Blocks.Gold);
		AddBlock (new OreBlock (IronOreId), 1, 2).SetHardness (3.0F).SetResistance (5.0F).SetName (LangResources.Blocks.Iron);
		AddBlock (new OreBlock (CoalOreId), 2, 2).SetHardness (3.0F).SetResistance (5.0F).SetName (LangResources.Blocks.Coal);
		// Two coordinate pairs, 4,1 and 5,1, unlike the single pair used by most blocks here.
		AddBlock (new LogBlock (WoodId), 4, 1, 5, 1).SetHardness (2.0F).SetName (LangResources.Blocks.WoodOak);
		AddBlock (new LeavesBlock (LeavesId), 5, 3).SetHardness (0.2F).SetName (LangResources.Blocks.OakLeaves);
		AddBlock (new SpongeBlock (SpongeId), 0, 3).SetHardness (0.6F).SetName (LangResources.Blocks.Sponge);
		AddBlock (new GlassBlock (GlassId, BlockMaterial.Glass), 1, 3).SetHardness (0.3F).SetName (LangResources.Blocks.Glass);

		AddBlock (new OreBlock (LapisLazuliOreId), 0, 10).SetHardness (3.0F).SetResistance (5.0F).SetName (LangResources.Blocks.LapisOre);
		AddBlock (new Block (LapisLazuliBlockId, BlockMaterial.Rock), 0, 9).SetHardness (3.0F).SetResistance (5.0F).SetName (LangResources.Blocks.LapisBlock);
		AddBlock (new ContainerBlockDispenser (DispenserId), 14, 2, 13, 2, 13, 2, 13, 2, 14, 3, 14, 3).SetHardness (3.5F).SetName (LangResources.Blocks.Dispenser);
		AddBlock (new SandStoneBlock (SandStoneId), 0, 12, 0, 11, 0, 13).SetHardness (0.8F).SetName (LangResources.Blocks.SandStone);
		AddBlock (new NoteBlock (NoteBlockId), 10, 4).SetHardness (0.8F).SetName (LangResources.Blocks.NoteBlock);
		// Fourteen values, so seven coordinate pairs go to SetFaces. The bed is kept out of the
		// palette, and BlockToItemMap sends BedBlockId to BedItemId.
		AddBlock (new BedBlock (BedBlockId), 5, 9, 6, 9, 6, 8, 8, 9, 7, 9, 7, 8, 6, 12).SetHardness (0.2F).SetName (LangResources.Blocks.Bed).SetDontAddToPalette ();

		AddBlock (new GrassBlock (GrassId, BlockMaterial.Grass), 7, 2).SetHardness (0.1F).SetName (LangResources.Blocks.Grass);
		AddBlock (new FlowerBlock (DeadBushId), 7, 3).SetHardness (0.1F).SetName (LangResources.Blocks.DeadBush).SetDontAddToPalette ();
		AddBlock (new WoolBlock (WoolId), 0, 4).SetHardness (0.8F).SetName (LangResources.Blocks.Wool);
		AddBlock (new FlowerBlock (DandelionId), 13, 0).SetHardness (0.1F).SetName (LangResources.Blocks.Dandelion);
		AddBlock (new FlowerBlock (PoppyId), 12, 0).SetHardness (0.1F).SetName (LangResources.Blocks.Rose);
		AddBlock (new MushroomBlock (BrownMushroomId), 13, 1).SetHardness (0.1F).SetName (LangResources.Blocks.BrownMushroom);
		AddBlock (new MushroomBlock (RedMushroomId), 12, 1).SetHardness (0.1F).SetName (LangResources.Blocks.RedMushroom);
		AddBlock (new OreStorageBlock (GoldBlockId), 7, 1).SetHardness (3.0F).SetResistance (10.0F).SetName (LangResources.Blocks.GoldBlock);
		AddBlock (new OreStorageBlock (IronBlockId), 6, 1).SetHardness (5.0F).SetResistance (10.0F).SetName (LangResources.Blocks.IronBlock);

		// The bool passed to StoneSlabBlock is true for the double slab and false for the single
		// slab. The double slab passes six pairs, the single slab two, and only the single slab
		// stays in the palette.
		AddBlock (new StoneSlabBlock (DoubleSlabId, true), 5, 0, 5, 0, 5, 0, 5, 0, 6, 0, 6, 0).SetHardness (2.0F).SetResistance (10.0F).SetName (LangResources.Blocks.DoubleSlab).SetDontAddToPalette ();
		AddBlock (new StoneSlabBlock (SlabId, false), 6, 0, 6, 0).SetHardness (2.0F).SetResistance (10.0F).SetName (LangResources.Blocks.Slab);
		AddBlock (new Block (BrickBlockId, BlockMaterial.Rock), 7, 0).SetHardness (2.0F).SetResistance (10.0F).SetName (LangResources.Blocks.BrickBlock);
		AddBlock (new TntBlock (TntId), 8, 0, 9, 0, 10, 0).SetHardness (0.01F).SetName (LangResources.Blocks.TntBlock);
		AddBlock (new BookshelfBlock (BookshelfId), 3, 2).SetHardness (1.5F).SetName (LangResources.Blocks.BookShelf);
		AddBlock (new Block (MossStoneId, BlockMaterial.Rock), 4, 2).SetHardness (2.0F).SetResistance (10.0F).SetName (LangResources.Blocks.MossStone);
		AddBlock (new ObsidianBlock (ObsidianId), 5, 2).SetHardness (50.0F).SetResistance (2000.0F).SetName (LangResources.Blocks.Obsidian);
		AddBlock (new TorchBlock (TorchId), 0, 5).SetHardness (0.01F).SetName (LangResources.Blocks.Torch);

		AddBlock (new ChestBlock (ChestId), 11, 1, 10, 1, 10, 1, 10, 1, 10, 2, 10, 2).SetHardness (2.5F).SetName (LangResources.Blocks.Chest);
		AddBlock (new OreBlock (DiamondOreId), 2, 3).SetHardness (3.0F).SetResistance (5.0F).SetName (LangResources.Blocks.DiamondOre);
		AddBlock (new OreStorageBlock (DiamondBlockId), 8, 1).SetHardness (5.0F).SetResistance (10.0F).SetName (LangResources.Blocks.DiamondBlock);
		AddBlock (new WorkbenchBlock (WorkBenchId), 11, 3, 12, 3, 11, 3, 12, 3, 11, 2, 11, 2).SetHardness (2.5F).SetName (LangResources.Blocks.WorkBench);

		AddBlock (new CropsBlock (CropsBlockId), 8, 5).SetHardness (0.01F).SetName (LangResources.Blocks.Crops).SetDontAddToPalette ();
		AddBlock (new FarmlandBlock (FarmlandId), 2, 0, 7, 5, 2, 0).SetHardness (0.6F).SetName (LangResources.Blocks.Farmland);
		// The idle and active furnace differ only in their first coordinate pair (12,2 against
		// 13,3). The active one is hidden from the palette and appears in Luminous under 62.
		AddBlock (new FurnaceBlock (FurnaceId, false), 12, 2, 13, 2, 13, 2, 13, 2, 14, 3, 14, 3).SetHardness (3.5F).SetName (LangResources.Blocks.Furnace);
		AddBlock (new FurnaceBlock (FurnaceActiveId, true), 13, 3, 13, 2, 13, 2, 13, 2, 14, 3, 14, 3).SetHardness (3.5F).SetName (LangResources.Blocks.FurnaceActive).SetDontAddToPalette ();
		// Both door blocks take two pairs and are hidden from the palette. BlockToItemMap maps
		// each door block to its own door item id.
		AddBlock (new DoorBlock (WoodDoorId, BlockMaterial.WoodDoor), 1, 5, 1, 6).SetHardness (3.0F).SetName (LangResources.Blocks.WoodenDoor).SetDontAddToPalette ();
		AddBlock (new LadderBlock (LadderId), 3, 5).SetHardness (0.4F).SetName (LangResources.Blocks.Ladder);
		AddBlock (new DoorBlock (IronDoorId, BlockMaterial.IronDoor), 2, 5, 2, 6).SetHardness (5.0F).SetName (LangResources.Blocks.IronDoor).SetDontAddToPalette ();
		AddBlock (new RedstoneOreBlock (RedstoneOreId, false), 3, 3).SetHardness (3.0F).SetResistance (5.0F).SetName (LangResources.Blocks.RedStoneOre);
		AddBlock (new SnowPlateBlock (SnowId, BlockMaterial.Snow), 2, 4).SetHardness (0.2F).SetName (LangResources.Blocks.Snow);
		AddBlock (new IceBlock (IceId), 3, 4).SetHardness (0.2F).SetName (LangResources.Blocks.Ice);
		// The snow block reuses the 2,4 coordinates of the snow layer on the line above it.
		AddBlock (new SnowBlock (SnowBlockId), 2, 4).SetHardness (0.2F).SetName (LangResources.Blocks.SnowBlock);
		AddBlock (new CactusBlock (CactusId), 6, 4, 5, 4, 7, 4).SetHardness (0.4F).SetName (LangResources.Blocks.Cactus);
		AddBlock (new ClayBlock (ClayBlockId), 8, 4).SetHardness (0.6F).SetName (LangResources.Blocks.Clay);
		AddBlock (new SugarCaneBlock (SugarCaneBlockId), 9, 4).SetHardness (0.1F).SetName (LangResources.Blocks.SugarCane).SetDontAddToPalette ();

		AddBlock (new JukeBoxBlock (JukeboxId), 10, 4, 11, 4, 10, 4).SetHardness (2.0F).SetResistance (10.0F).SetName (LangResources.Blocks.JukeBox);
		AddBlock (new PumpkinBlock (PumpkinId, false), 7, 7, 6, 7, 6, 7, 6, 7, 6, 6, 6, 6).SetHardness (1.0F).SetName (LangResources.Blocks.Pumpkin);
		AddBlock (new NetherrackBlock (NetherrackId), 7, 6).SetHardness (0.4F).SetName (LangResources.Blocks.NetherRack);
		AddBlock (new SoulSandBlock (SoulSandId), 8, 6).SetHardness (0.5F).SetName (LangResources.Blocks.SoulSand);
		AddBlock (new GlowStoneBlock (GlowStoneId, BlockMaterial.Ground), 9, 6).SetHardness (0.3F).SetName (LangResources.Blocks.GlowStone);
		AddBlock (new PumpkinBlock (JackOLanternId, true), 8, 7, 6, 7, 6, 7, 6, 7, 6, 6, 6, 6).SetHardness (1.0F).SetName (LangResources.Blocks.LanternPumpkin);

		// Reuses stone's 1,0 texture and hardness 1.5, but is kept out of the palette.
		AddBlock (new SilverFishBlock (SilverFishBlockId), 1, 0).SetHardness (1.5F).SetName (LangResources.Blocks.StoneBrickMonsterEgg).SetDontAddToPalette ();
		AddBlock (new StoneBrickBlock (StoneBrickId), 6, 3).SetHardness (1.5F).SetResistance (10.0F).SetName (LangResources.Blocks.StoneBrick);

		AddBlock (new MelonBlock (MelonBlockId), 8, 8, 9, 8).SetHardness (1.0F).SetName (LangResources.Blocks.MelonBlock);
		// The second constructor argument is the id of the block this stem belongs to: PumpkinId
		// here, and MelonBlockId on the next line. Both stems share 8,5 with crops, carrots and
		// potatoes.
		AddBlock (new StemBlock (PumpkinStemId, PumpkinId), 8, 5).SetHardness (1.0F).SetName (LangResources.Blocks.PumpkinStem).SetDontAddToPalette ();
		AddBlock (new StemBlock (MelonStemId, MelonBlockId), 8, 5).SetHardness (1.0F).SetName (LangResources.Blocks.MelonStem).SetDontAddToPalette ();
		AddBlock (new VinesBlock (VinesId), 15, 8).SetHardness (0.1F).SetName (LangResources.Blocks.Vines).SetDontAddToPalette ();
		AddBlock (new MyceliumBlock (MyceliumId), 13, 4, 14, 4, 2, 0).SetHardness (0.6F).SetName (LangResources.Blocks.MyceliumBlock);

		AddBlock (new Block (NetherBrickId, BlockMaterial.Rock), 0, 14).SetHardness (2.0F).SetResistance (10.0F).SetName (LangResources.Blocks.NetherBrick);
		AddBlock (new OreStorageBlock (EmeraldOreId), 11, 10).SetHardness (5.0F).SetResistance (10.0F).SetName (LangResources.Blocks.Emerald);

		AddBlock (new CarrotBlock (CarrotBlockId), 8, 5).SetHardness (0.01F).SetName (LangResources.Blocks.Carrot).SetDontAddToPalette ();
		AddBlock (new PotatoBlock (PotatoBlockId), 8, 5).SetHardness (0.01F).SetName (LangResources.Blocks.Potato).SetDontAddToPalette ();
	}

	/// <summary>
	/// The duplicate check runs before anything else, so a second block with a taken id throws
	/// InvalidOperationException and leaves the first untouched. The block is stored only after
	/// both Init and SetFaces return, so if either throws, the slot stays empty. The block is
	/// returned so the caller can chain its setters.
	/// </summary>
	private Block AddBlock (Block block, params byte[] tc) {
		if (_blocks[block.Id] != null) throw new InvalidOperationException ("There is already such block id in the set.");

		block.Init (ItemSet.Instance);
		block.SetFaces (tc);

		_blocks[block.Id] = block;
		return block;
	}

	/// <summary>
	/// The first read builds the set and caches it in _instance; every later read returns that same
	/// object.
	/// </summary>
	public static BlockSet Instance {
		get {
			return _instance ?? (_instance = new BlockSet ());
		}
	}

	/// <summary>
	/// Id 0 (air) returns null, and both 0xFF and -1 return the shared StubBlock. Any other id
	/// returns its slot, which is null when nothing was registered there. For example, 1 returns
	/// the stone block, while 6 (SaplingId, never passed to AddBlock) returns null.
	/// </summary>
	public Block this[int id] {
		get {
			if (id == AirId) {
				return null;
			}
			if ((id == StubBlockId) || (id == -1)) {
				return StubBlock;
			}
			Block block = _blocks[id];

			return block ?? null;
		}
	}

	/// <summary>
	/// Scans the slots in id order and returns the first block whose GetName(0) equals the
	/// argument. StubBlock is not stored in the array, so it is never found by name. If nothing
	/// matches, a warning is logged and null is returned.
	/// </summary>
	public Block this[string name] {
		get {
			foreach (Block t in _blocks) {
				if (t != null && t.GetName (0) == name) {
					return t;
				}
			}
			Logger.LogWarning ("Unknown block name: ", name);
			return null;
		}
	}

	/// <summary>
	/// Set once in the constructor and not changed afterwards.
	/// </summary>
	public Material[] Materials { get; private set; }

	/// <summary>
	/// True only for a registered id. Air, -1 and the stub id are rejected before the array is
	/// read, so -1 never reaches the index. For example, IsPresent(1) is true and IsPresent(6) is
	/// false.
	/// </summary>
	public bool IsPresent (int id) {
		return (id != AirId) && (id != -1) && (id != StubBlockId) && (_blocks[id] != null);
	}

	/// <summary>
	/// Yields only the non-null slots, in ascending id order. Air and StubBlock never sit in the
	/// array, so neither is enumerated.
	/// </summary>
	public IEnumerator<Block> GetEnumerator () {
		return _blocks.Where (b => b != null).GetEnumerator ();
	}

	/// <summary>
	/// 0xFF is the last array slot. Init registers nothing there, and the indexer returns StubBlock
	/// for it before reading the array.
	/// </summary>
	public const byte StubBlockId = 0xFF;

	/// <summary>
	/// Air and bare hands share the value 0, so the int indexer returns null for either.
	/// </summary>
	public const byte AirId = 0x00;
	public const byte BareHands = 0x00;
	/// <summary>
	/// Only the ids passed to AddBlock in Init get an entry. The other constants, such as SaplingId
	/// or PistonId, read back as null from the indexer and false from IsPresent.
	/// </summary>
	public const byte StoneId = 0x01;
	public const byte DirtWithGrassId = 0x02;
	public const byte DirtId = 0x03;
	public const byte CobbleId = 0x04;
	public const byte WoodenPlanksId = 0x05;
	public const byte SaplingId = 0x06;
	public const byte BedrockId = 0x07;
	public const byte WaterId = 0x08;
	public const byte StillWaterId = 0x09;
	public const byte LavaId = 0x0A;
	public const byte StillLavaId = 0x0B;
	public const byte SandId = 0x0C;
	public const byte GravelId = 0x0D;
	public const byte GoldOreId = 0x0E;
	public const byte IronOreId = 0x0F;
	public const byte CoalOreId = 0x10;
	public const byte WoodId = 0x11;
	public const byte LeavesId = 0x12;
	public const byte SpongeId = 0x13;
	public const byte GlassId = 0x14;
	public const byte LapisLazuliOreId = 0x15;
	public const byte LapisLazuliBlockId = 0x16;
	public const byte DispenserId = 0x17;
	public const byte SandStoneId = 0x18;
	public const byte NoteBlockId = 0x19;
	public const byte BedBlockId = 0x1A;
	public const byte PoweredRailId = 0x1B;
	public const byte DetectorRailId = 0x1C;
	public const byte StickyPistonId = 0x1D;
	public const byte WebId = 0x1E;
	public const byte GrassId = 0x1F;
	public const byte DeadBushId = 0x20;
	public const byte PistonId = 0x21;
	public const byte PistonExtensionId = 0x22;
	public const byte WoolId = 0x23;
	public const byte PistonMovingId = 0x24;
	public const byte DandelionId = 0x25;
	public const byte PoppyId = 0x26;
	public const byte BrownMushroomId = 0x27;
	public const byte RedMushroomId = 0x28;
	public const byte GoldBlockId = 0x29;
	public const byte IronBlockId = 0x2A;
	public const byte DoubleSlabId = 0x2B;
	public const byte SlabId = 0x2C;
	public const byte BrickBlockId = 0x2D;
	public const byte TntId = 0x2E;
	public const byte BookshelfId = 0x2F;
	public const byte MossStoneId = 0x30;
	public const byte ObsidianId = 0x31;
	public const byte TorchId = 0x32;
	public const byte FireId = 0x33;
	public const byte MobSpawnerBlockId = 0x34;
	public const byte WoodStairs = 0x35;
	public const byte ChestId = 0x36;
	public const byte RedstoneDustId = 0x37;
	public const byte DiamondOreId = 0x38;
	public const byte DiamondBlockId = 0x39;
	public const byte WorkBenchId = 0x3A;
	public const byte CropsBlockId = 0x3B;
	public const byte FarmlandId = 0x3C;
	public const byte FurnaceId = 0x3D;
	public const byte FurnaceActiveId = 0x3E;
	public const byte SignId = 0x3F;
	public const byte WoodDoorId = 0x40;
	public const byte LadderId = 0x41;
	public const byte RailsId = 0x42;
	public const byte StoneStairsId = 0x43;
	public const byte WallSignId = 0x44;
	public const byte LeverId = 0x45;
	public const byte StonePressurePlateId = 0x46;
	public const byte IronDoorId = 0x47;
	public const byte WoodPressurePlateId = 0x48;
	public const byte RedstoneOreId = 0x49;
	public const byte GlowingRestoneOreId = 0x4A;
	public const byte RedTorchOffId = 0x4B;
	public const byte RedTorchOnId = 0x4C;
	public const byte ButtonId = 0x4D;
	public const byte SnowId = 0x4E;
	public const byte IceId = 0x4F;
	public const byte SnowBlockId = 0x50;
	public const byte CactusId = 0x51;
	public const byte ClayBlockId = 0x52;
	public const byte SugarCaneBlockId = 0x53;
	public const byte JukeboxId = 0x54;
	public const byte FenceId = 0x55;
	public const byte PumpkinId = 0x56;
	public const byte NetherrackId = 0x57;
	public const byte SoulSandId = 0x58;
	public const byte GlowStoneId = 0x59;
	public const byte NetherPortalId = 0x5A;
	public const byte JackOLanternId = 0x5B;

	public const byte CakeId = 0x5C;
	public const byte RedStoneRepeaterOffId = 0x5D;
	public const byte RedStoneRepeaterOnId = 0x5E;
	public const byte StainedGlassId = 0x5F;
	public const byte TrapDoorId = 0x60;
	public const byte SilverFishBlockId = 0x61;
	public const byte StoneBrickId = 0x62;
	public const byte GiantBrownMushroomsId = 0x63;
	public const byte GiantRedMushroomsId = 0x64;
	public const byte IronBarsId = 0x65;
	public const byte GlassPaneId = 0x66;
	public const byte MelonBlockId = 0x67;
	public const byte PumpkinStemId = 0x68;
	public const byte MelonStemId = 0x69;
	public const byte VinesId = 0x6A;
	public const byte FenceGateId = 0x6B;
	public const byte BrickStairsId = 0x6C;
	public const byte StoneBrickStairsId = 0x6D;
	public const byte MyceliumId = 0x6E;
	public const byte LyliPadId = 0x6F;
	public const byte NetherBrickId = 0x70;
	public const byte NetherBrickFenceId = 0x71;
	public const byte NetherBrickStairsId = 0x72;
	public const byte NetherWart = 0x73;
	public const byte EnchantmentTableId = 0x74;
	public const byte BrewingStandId = 0x75;
	public const byte CauldronId = 0x76;
	public const byte EndPortalId = 0x77;
	public const byte EndPortalBoundsId = 0x78;
	public const byte EndStoneId = 0x79;
	public const byte DragonEggId = 0x7A;
	public const byte RedstoneLampOffId = 0x7B;
	public const byte RedstoneLampOnId = 0x7C;
	public const byte DoubleWoodSlabId = 0x7D;
	public const byte WoodSlabId = 0x7E;
	public const byte CocoaId = 0x7F;
	public const byte SandstoneStairsId = 0x80;
	public const byte EmeraldOreId = 0x81;
	public const byte EnderChestId = 0x82;
	public const byte TripwireHookId = 0x83;
	public const byte TripwireId = 0x84;
	public const byte EmeraldBlockId = 0x85;
	public const byte SpruceWoodStairsId = 0x86;
	public const byte BirchWoodStairsId = 0x87;
	public const byte JungleWoodStairsId = 0x88;
	public const byte CommandBlockId = 0x89;
	public const byte Beacon = 0x8A;
	public const byte CobbleStoneWallId = 0x8B;
	public const byte FlowerPotId = 0x8C;
	public const byte CarrotBlockId = 0x8D;
	public const byte PotatoBlockId = 0x8E;
	public const byte WoodButtonId = 0x8F;
	public const byte HeadId = 0x90;
	public const byte AnvilId = 0x91;
	/// <summary>
	/// Marks the end of the block id range, 0x91. Item ids continue from 0x92 in the same byte
	/// space.
	/// </summary>
	private const byte LastBlockId = AnvilId;

	/// <summary>
	/// The item ids run from 0x92 to 0xF6. None of them is registered in the block array, so
	/// looking one up through the indexer gives null.
	/// </summary>
	public const byte IronShovelId = 0x92;
	public const byte IronPickId = 0x93;
	public const byte IronAxeId = 0x94;
	public const byte FlintAndSteelId = 0x95;
	public const byte AppleId = 0x96;
	public const byte BowId = 0x97;
	public const byte ArrowId = 0x98;
	public const byte CoalId = 0x99;
	public const byte DiamondIngotId = 0x9A;
	public const byte IronIngotId = 0x9B;
	public const byte GoldIngotId = 0x9C;
	public const byte IronSwordId = 0x9D;
	public const byte WoodSwordId = 0x9E;
	public const byte WoodShovelId = 0x9F;
	public const byte WoodPickId = 0xA0;
	public const byte WoodAxeId = 0xA1;
	public const byte StoneSwordId = 0xA2;
	public const byte StoneShovelId = 0xA3;
	public const byte StonePickId = 0xA4;
	public const byte StoneAxeId = 0xA5;
	public const byte DiamondSwordId = 0xA6;
	public const byte DiamondShovelId = 0xA7;
	public const byte DiamondPickId = 0xA8;
	public const byte DiamondAxeId = 0xA9;
	public const byte StickId = 0xAA;
	public const byte BowlId = 0xAB;
	public const byte MushroomStewId = 0xAC;
	public const byte GoldSwordId = 0xAD;
	public const byte GoldShovelId = 0xAE;
	public const byte GoldPickId = 0xAF;
	public const byte GoldAxeId = 0xB0;
	public const byte StringId = 0xB1;
	public const byte FeatherId = 0xB2;
	public const byte Gunpowder = 0xB3;
	public const byte WoodHoeId = 0xB4;
	public const byte StoneHoeId = 0xB5;
	public const byte IronHoeId = 0xB6;
	public const byte DiamondHoeId = 0xB7;
	public const byte GoldHoeId = 0xB8;
	public const byte SeedsId = 0xB9;
	public const byte WheatId = 0xBA;
	public const byte BreadId = 0xBB;
	public const byte LeatherHelmet = 0xBC;
	public const byte LeatherChestPlate = 0xBD;
	public const byte LeatherLeggins = 0xBE;
	public const byte LeatherBoots = 0xBF;
	public const byte ChainHelmet = 0xC0;
	public const byte ChainChestPlate = 0xC1;
	public const byte ChainLeggins = 0xC2;
	public const byte ChainBoots = 0xC3;
	public const byte IronHelmet = 0xC4;
	public const byte IronChestPlate = 0xC5;
	public const byte IronLeggins = 0xC6;
	public const byte IronBoots = 0xC7;
	public const byte DiamondHelmet = 0xC8;
	public const byte DiamondChestPlate = 0xC9;
	public const byte DiamondLeggins = 0xCA;
	public const byte DiamondBoots = 0xCB;
	public const byte GoldHelmet = 0xCC;
	public const byte GoldChestPlate = 0xCD;
	public const byte GoldLeggins = 0xCE;
	public const byte GoldBoots = 0xCF;
	public const byte FlintId = 0xD0;
	public const byte RawPorkchopId = 0xD1;
	public const byte CookedPorkchopId = 0xD2;
	public const byte PaintingId = 0xD3;
	public const byte GoldAppleId = 0xD4;
	public const byte SignItemId = 0xD5;
	public const byte WoodDoorItemId = 0xD6;
	public const byte BucketEmptyId = 0xD7;
	public const byte BucketWaterId = 0xD8;
	public const byte BucketLavaId = 0xD9;
	public const byte MinecartId = 0xDA;
	public const byte SaddleId = 0xDB;
	public const byte IronDoorItemId = 0xDC;
	public const byte ReddustItemId = 0xDD;
	public const byte SmowBallId = 0xDE;
	public const byte BoatId = 0xDF;
	public const byte LeatherId = 0xE0;
	public const byte BucketMilkId = 0xE1;
	public const byte BrickId = 0xE2;
	public const byte ClayId = 0xE3;
	public const byte SugarCaneId = 0xE4;
	public const byte PaperId = 0xE5;
	public const byte BookId = 0xE6;
	public const byte EggId = 0xE7;
	public const byte BedItemId = 0xE8;
	public const byte ShearsId = 0xE9;
	public const byte MelonId = 0xEA;
	public const byte PumpkinSeedsId = 0xEB;
	public const byte MelonSeedsId = 0xEC;
	public const byte RawBeefId = 0xED;
	public const byte SteakId = 0xEE;
	public const byte RawChickenId = 0xEF;
	public const byte CookedChickenId = 0xF0;
	public const byte RottenFleshId = 0xF1;
	public const byte PotatoId = 0xF2;
	public const byte PoisonousPotatoId = 0xF3;
	public const byte CookedPotatoId = 0xF4;
	public const byte SpiderEyeId = 0xF5;
	public const byte CarrotId = 0xF6;

	// Map block id to the item id that will be dropped
	public static readonly Dictionary<byte, byte> BlockToItemMap = new Dictionary<byte, byte> {
		{BedBlockId, BedItemId},
		{WoodDoorId, WoodDoorItemId},
		{IronDoorId, IronDoorItemId}
	};

	/// <summary>
	/// Backing field for Instance; it stays null until the first read of that property.
	/// </summary>
	private static BlockSet _instance;

	/// <summary>
	/// Keys are raw decimal block ids rather than the constants: 50 is TorchId (0x32), 62 is
	/// FurnaceActiveId (0x3E), 91 is JackOLanternId (0x5B), 89 is GlowStoneId (0x59), and 10 and 11
	/// are the lava ids. Values range from 13 to 15. Changing an id constant does not update this
	/// table.
	/// </summary>
	public static readonly Dictionary<byte, byte> Luminous = new Dictionary<byte, byte> {
		{50, 14}, // Torch
		{62, 13}, // Active furnace
		{91, 15}, // Jack o'lantern
		{89, 15}, // Glowstone
		{10, 15}, // Lava
		{11, 15} // Still lava
	};

	// Dummy block for remote calls  with stub ids.
	public static readonly Block StubBlock = new Block (StubBlockId, BlockMaterial.Unused);
}
