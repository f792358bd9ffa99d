/*
 * Groups localized text into nested classes by use: messages, errors, dialog buttons, block names,
 * item names and common labels. Each field is a static readonly string filled by one Language.Get
 * call with a fixed key, so the text is looked up when its nested class is initialized, at the
 * latest on first read of any of its fields, and kept from then on. Each nested class initializes
 * on its own, so reading a message does not trigger block or item lookups. Nothing here writes to
 * the fields after initialization; callers only read them.
 */
using Assets.Scripts.Localizations;

namespace Assets.Scripts.Enums
{
    /// <summary>
    /// Only a container: it declares no members of its own, and using it does not initialize the
    /// nested classes, which each run their own field initializers.
    /// </summary>
    public class LangResources
    {
        /// <summary>
        /// Every key in this class begins with Constants.Messages., and the key's last part repeats
        /// the field name for every field except EnterNameLabel.
        /// </summary>
        public class Messages
        {
            /// <summary>
            /// Initializers run in declaration order, so this is the first Language.Get call made
            /// for Messages; if any call in the class throws, the runtime wraps it in
            /// TypeInitializationException and every later read of any Messages field throws again.
            /// </summary>
            public static readonly string EnterPassword = Language.Get("Constants.Messages.EnterPassword");
            /// <summary>
            /// Unlike its neighbours, the key's last part is EnterAkkaNameLabel rather than the
            /// field name, so the two cannot be matched by name alone.
            /// </summary>
            public static readonly string EnterNameLabel = Language.Get("Constants.Messages.EnterAkkaNameLabel");
            public static readonly string EnterNameMessage = Language.Get("Constants.Messages.EnterNameMessage");
            public static readonly string SaveWorldTitle = Language.Get("Constants.Messages.SaveWorldTitle");
            public static readonly string SaveWorldProposal = Language.Get("Constants.Messages.SaveWorldProposal");
            public static readonly string ReadOnly = Language.Get("Constants.Messages.ReadOnly");
            public static readonly string DeleteRoomConfirm = Language.Get("Constants.Messages.DeleteRoomConfirm");
            public static readonly string DoYouLikeWorld = Language.Get("Constants.Messages.DoYouLikeWorld");
            public static readonly string EnterWorldName = Language.Get("Constants.Messages.EnterWorldName");
            public static readonly string CreateWorldInSingleFirst = Language.Get("Constants.Messages.CreateWorldInSingleFirst");
            public static readonly string UpdateAvailable = Language.Get("Constants.Messages.UpdateAvailable");
            public static readonly string CriticalUpdateAvailable = Language.Get("Constants.Messages.CriticalUpdateAvailable");
            public static readonly string NoMessagesFromPlayer = Language.Get("Constants.Messages.NoMessagesFromPlayer");
            /// <summary>
            /// No fallback is applied at this level: each field holds exactly what Language.Get
            /// returned for its key, and callers see that value as is.
            /// </summary>
            public static readonly string EnterReportDescr = Language.Get("Constants.Messages.EnterReportDescr");
            public static readonly string EnglishOnly = Language.Get("Constants.Messages.EnglishOnly");
            public static readonly string ChoosePlayer = Language.Get("Constants.Messages.ChoosePlayer");
            public static readonly string RateUsMessage = Language.Get("Constants.Messages.RateUsMessage");
            public static readonly string Warning = Language.Get("Constants.Messages.Warning");
            public static readonly string OverwriteRoomConfirm = Language.Get("Constants.Messages.OverwriteRoomConfirm");
            public static readonly string MemoryWarning = Language.Get("Constants.Messages.MemoryWarning");
            public static readonly string YouCanOnlySleepAtNight = Language.Get("Constants.Messages.YouCanOnlySleepAtNight");
            public static readonly string YouCantSleepMonstersNearby = Language.Get("Constants.Messages.YouCantSleepMonstersNearby");

            /// <summary>
            /// If the text returned by Language.Get for a key changes after this class was
            /// initialized, fields like this one keep the text read at initialization.
            /// </summary>
            public static readonly string WorldIsCorrupted =
                Language.Get("Constants.Messages.WorldIsCorrupted");

            public static readonly string RestorePosition =
                Language.Get("Constants.Messages.RestorePosition");
            public static readonly string YourPosition = Language.Get("Constants.Messages.YourPosition");
            /// <summary>
            /// Reads Constants.Messages.Teleport, while Common.Teleport further down reads the key
            /// Common.Teleport; they are separate lookups and can hold different text.
            /// </summary>
            public static readonly string Teleport = Language.Get("Constants.Messages.Teleport");
        }

        /// <summary>
        /// Error texts come from three key groups: most use Constants.Errors., UsernameExists and
        /// InvalidUsername use ActionError. in upper snake case, and TeleportError uses
        /// LangResources.Errors..
        /// </summary>
        public class Errors
        {
            /// <summary>
            /// The runtime runs this class's initializers only once even if several threads read an
            /// error text at the same moment, so each key here is passed to Language.Get a single
            /// time.
            /// </summary>
            public static readonly string Error = Language.Get("Constants.Errors.Error");
            public static readonly string ErrorConnection = Language.Get("Constants.Errors.ErrorConnection");
            public static readonly string ErrorConnectionLost = Language.Get("Constants.Errors.ErrorConnectionLost");
            public static readonly string ErrorLoginBadWord = Language.Get("Constants.Errors.ErrorLoginBadWord");
            public static readonly string ErrorLoginDeviceIdBlacklisted = Language.Get("Constants.Errors.ErrorLoginDeviceIdBlacklisted");
            public static readonly string ErrorLoginIpBlacklisted = Language.Get("Constants.Errors.ErrorLoginIpBlacklisted");
            /// <summary>
            /// This and the next field have their own keys, separate from the plain
            /// DeviceIdBlacklisted and IpBlacklisted entries above, so each of the four texts is
            /// looked up and stored on its own.
            /// </summary>
            public static readonly string ErrorLoginDeviceIdBlacklistedFormat = Language.Get("Constants.Errors.ErrorLoginDeviceIdBlacklistedFormat");
            public static readonly string ErrorLoginIpBlacklistedFormat = Language.Get("Constants.Errors.ErrorLoginIpBlacklistedFormat");
            public static readonly string ErrorLoginNameForbidden = Language.Get("Constants.Errors.ErrorLoginNameForbidden");
            public static readonly string ErrorLoginNullPlayerName = Language.Get("Constants.Errors.ErrorLoginNullPlayerName");
            public static readonly string ErrorLoginTooLong = Language.Get("Constants.Errors.ErrorLoginTooLong");
            public static readonly string ErrorLoginUnknownError = Language.Get("Constants.Errors.ErrorLoginUnknownError");
            public static readonly string EnterRoomFailed = Language.Get("Constants.Errors.EnterRoomFailed");
            public static readonly string InvalidChatMessage = Language.Get("Constants.Errors.InvalidChatMessage");
            public static readonly string BadWord = Language.Get("Constants.Errors.BadWord");
            public static readonly string UsernameExists = Language.Get("ActionError.USERNAME_EXISTS");
            public static readonly string InvalidUsername = Language.Get("ActionError.INVALID_USERNAME");
            /// <summary>
            /// The only key with the LangResources.Errors. prefix; it shares no key with
            /// Messages.Teleport or Common.Teleport.
            /// </summary>
            public static readonly string TeleportError = Language.Get("LangResources.Errors.TeleportError");
        }

        /// <summary>
        /// Button labels read upper-case keys with the Common_ prefix; the Common class further
        /// down reuses that prefix for Play but not for Teleport.
        /// </summary>
        public class Windows
        {
            /// <summary>
            /// Being static readonly rather than const, these strings cannot serve as switch case
            /// labels, attribute arguments or default parameter values; compare against them with
            /// ordinary equality at run time.
            /// </summary>
            public static readonly string Ok = Language.Get("Common_OK");
            public static readonly string Cancel = Language.Get("Common_CANCEL");
            public static readonly string Yes = Language.Get("Common_YES");
            public static readonly string No = Language.Get("Common_NO");
        }

        /// <summary>
        /// Reading any block name runs every initializer in this class at once, well over a hundred
        /// Language.Get calls in the order written, so that first read carries the whole lookup
        /// cost.
        /// </summary>
        public class Blocks
        {
            /// <summary>
            /// Field names and keys do not always match: StoneBlock reads BlockSet_STONE,
            /// BrickBlock reads BlockSet_BRICKS and TntBlock reads BlockSet_TNT, so take a key from
            /// its initializer rather than from the field name.
            /// </summary>
            public static readonly string StoneBlock = Language.Get("BlockSet_STONE");
            public static readonly string DirtWithGrassBlock = Language.Get("BlockSet_DIRT_WITH_GRASS");
            public static readonly string CobbleStone = Language.Get("BlockSet_COBBLESTONE");
            /// <summary>
            /// Shares its key with WoodOakPlanks further down, so both fields hold text for the
            /// same entry, fetched by two separate calls.
            /// </summary>
            public static readonly string WoodenPlanks = Language.Get("BlockSet_WOODEN_PLANKS");
            public static readonly string BedRock = Language.Get("BlockSet_BEDROCK");
            public static readonly string Sand = Language.Get("BlockSet_SAND");
            public static readonly string Gravel = Language.Get("BlockSet_GRAVEL");

            public static readonly string Gold = Language.Get("BlockSet_GOLD");
            public static readonly string Iron = Language.Get("BlockSet_IRON");
            public static readonly string Coal = Language.Get("BlockSet_COAL");
            public static readonly string LapisOre = Language.Get("BlockSet_LAPISORE");
            public static readonly string LapisBlock = Language.Get("BlockSet_LAPISBLOCK");
            public static readonly string BrickBlock = Language.Get("BlockSet_BRICKS");
            public static readonly string TntBlock = Language.Get("BlockSet_TNT");
            public static readonly string BookShelf = Language.Get("BlockSet_BOOKSHELF");

            public static readonly string Obsidian = Language.Get("BlockSet_OBSIDIAN");

            public static readonly string DiamondOre = Language.Get("BlockSet_DIAMOND_ORE");

            public static readonly string Farmland = Language.Get("BlockSet_FARMLAND");
            public static readonly string WoodenDoor = Language.Get("BlockSet_WOODEN_DOOR");
            public static readonly string WoodenDoorOpen = Language.Get("BlockSet_WOODEN_DOOR_OPEN");
            public static readonly string IronDoor = Language.Get("BlockSet_IRON_DOOR");
            public static readonly string IronDoorOpen = Language.Get("BlockSet_IRON_DOOR_OPEN");
            public static readonly string Bed = Language.Get("BlockSet_BED");
            public static readonly string Ladder = Language.Get("BlockSet_LADDER");
            public static readonly string Cactus = Language.Get("BlockSet_CACTUS");
            public static readonly string Clay = Language.Get("BlockSet_CLAY");

            public static readonly string NetherBrick = Language.Get("BlockSet_NETHER_BRICK");
            /// <summary>
            /// Reads its own key, BlockSet_OBSIDIAN2, so its text need not match Obsidian.
            /// </summary>
            public static readonly string Obsidian2 = Language.Get("BlockSet_OBSIDIAN2");
            public static readonly string MelonBlock = Language.Get("BlockSet_MELON");

            public static readonly string Dirt = Language.Get("BlockSet_DIRT");

            //Liquid
            public static readonly string Water = Language.Get("BlockSet_WATER");
            /// <summary>
            /// Water and StillWater, like Lava and StillLava, read separate keys, so each pair can
            /// carry different text.
            /// </summary>
            public static readonly string StillWater = Language.Get("BlockSet_STILL_WATER");
            public static readonly string Lava = Language.Get("BlockSet_LAVA");
            public static readonly string StillLava = Language.Get("BlockSet_STILL_LAVA");

            public static readonly string Sponge = Language.Get("BlockSet_SPONGE");
            public static readonly string Glass = Language.Get("BlockSet_GLASS");
            public static readonly string Crops = Language.Get("BlockSet_CROPS");
            /// <summary>
            /// Blocks.Carrot and Blocks.Potato read BlockSet_ keys while Items.Carrot and
            /// Items.Potato read ItemSet_ keys; the same name in the two classes refers to
            /// different entries.
            /// </summary>
            public static readonly string Carrot = Language.Get("BlockSet_CARROT");
            public static readonly string Potato = Language.Get("BlockSet_POTATO");
            public static readonly string Dispenser = Language.Get("BlockSet_DISPENSER");
            public static readonly string NoteBlock = Language.Get("BlockSet_NOTEBLOCK");
            /// <summary>
            /// GoldBlock, IronBlock and DiamondBlock read keys of the form BlockSet_BLOCK_OF_ plus
            /// the material, while Gold, Iron and DiamondOre above use shorter keys.
            /// </summary>
            public static readonly string GoldBlock = Language.Get("BlockSet_BLOCK_OF_GOLD");
            public static readonly string IronBlock = Language.Get("BlockSet_BLOCK_OF_IRON");
            public static readonly string DoubleSlab = Language.Get("BlockSet_DOUBLE_SLAB");
            public static readonly string Slab = Language.Get("BlockSet_SLAB");
            public static readonly string MossStone = Language.Get("BlockSet_MOSSSTONE");
            public static readonly string Chest = Language.Get("BlockSet_CHEST");
            public static readonly string DiamondBlock = Language.Get("BlockSet_BLOCK_OF_DIAMOND");
            public static readonly string WorkBench = Language.Get("BlockSet_WORKBENCH");
            public static readonly string Furnace = Language.Get("BlockSet_FURNACE");
            public static readonly string FurnaceActive = Language.Get("BlockSet_FURNACE_ACTIVE");
            public static readonly string RedStoneOre = Language.Get("BlockSet_REDSTONE_ORE");
            public static readonly string Snow = Language.Get("BlockSet_SNOW");
            public static readonly string SnowBlock = Language.Get("BlockSet_SNOW_BLOCK");
            public static readonly string Ice = Language.Get("BlockSet_ICE");
            public static readonly string JukeBox = Language.Get("BlockSet_JUKEBOX");
            public static readonly string Pumpkin = Language.Get("BlockSet_PUMPKIN");
            public static readonly string LanternPumpkin = Language.Get("BlockSet_LANTERN_PUMPKIN");
            public static readonly string PumpkinStem = Language.Get("BlockSet_PUMPKIN_STEM");
            public static readonly string MelonStem = Language.Get("BlockSet_MELON_STEM");
            public static readonly string NetherRack = Language.Get("BlockSet_NETHERRACK");
            /// <summary>
            /// The key is BlockSet_SOULDSAND; as elsewhere in this class, read the key from the
            /// initializer, since it does not always follow the field name.
            /// </summary>
            public static readonly string SoulSand = Language.Get("BlockSet_SOULDSAND");
            public static readonly string GlowStone = Language.Get("BlockSet_GLOW_STONE");
            public static readonly string Torch = Language.Get("BlockSet_TORCH");
            public static readonly string Emerald = Language.Get("BlockSet_EMERALD");
            /// <summary>
            /// Dandelion reads the plain BlockSet_FLOWER key, and Rose below adds a _ROSE suffix to
            /// it.
            /// </summary>
            public static readonly string Dandelion = Language.Get("BlockSet_FLOWER");
            public static readonly string Rose = Language.Get("BlockSet_FLOWER_ROSE");

            //Building blocks
            public static readonly string Bale = Language.Get("BlockSet_BALE");

            public static readonly string BlackRock = Language.Get("BlockSet_BLACK_ROCK");
            public static readonly string PavingStone = Language.Get("BlockSet_PAVING_STONE");
            public static readonly string InlaidBrick = Language.Get("BlockSet_INLAID_BRICK");
            public static readonly string Wallpaper = Language.Get("BlockSet_WALLPAPER");
            public static readonly string Tile = Language.Get("BlockSet_TILE");
            public static readonly string InlaidMarble = Language.Get("BlockSet_INLAID_MARBLE");
            public static readonly string Marble = Language.Get("BlockSet_MARBLE");
            public static readonly string MossyBrick = Language.Get("BlockSet_MOSSY_BRICK");
            public static readonly string DalleRed = Language.Get("BlockSet_DALLE_RED");
            public static readonly string StoneWork = Language.Get("BlockSet_STONEWORK");
            public static readonly string MossStone2 = Language.Get("BlockSet_MOSSSTONE2");
            public static readonly string StoneBrickMossy = Language.Get("BlockSet_STONEBRICKMOSSY");

            /// <summary>
            /// From DarkBricks to DirtRoad the keys copy the field name in mixed case after
            /// BlockSet_, unlike the upper snake case used above; Fern, TallGrass and DeadBush
            /// below do the same.
            /// </summary>
            public static readonly string DarkBricks = Language.Get("BlockSet_DarkBricks");
            public static readonly string Tabling = Language.Get("BlockSet_Tabling");
            public static readonly string BigStoneBricks = Language.Get("BlockSet_BigStoneBricks");
            public static readonly string BigBricks = Language.Get("BlockSet_BigBricks");
            public static readonly string ExtrudedBricks = Language.Get("BlockSet_ExtrudedBricks");
            public static readonly string LightGrayBricks = Language.Get("BlockSet_LightGrayBricks");
            public static readonly string SteelPlate = Language.Get("BlockSet_SteelPlate");
            public static readonly string MetalContainer = Language.Get("BlockSet_MetalContainer");
            public static readonly string BronzePlate = Language.Get("BlockSet_BronzePlate");
            public static readonly string ReliefStone = Language.Get("BlockSet_ReliefStone");
            public static readonly string Onyx = Language.Get("BlockSet_Onyx");
            public static readonly string DecoratedStone = Language.Get("BlockSet_DecoratedStone");
            public static readonly string StonePlate = Language.Get("BlockSet_StonePlate");
            public static readonly string MalachiteBlock = Language.Get("BlockSet_MalachiteBlock");
            public static readonly string StoneTile = Language.Get("BlockSet_StoneTile");
            public static readonly string BlackBricks = Language.Get("BlockSet_BlackBricks");
            public static readonly string Asphalt = Language.Get("BlockSet_Asphalt");
            public static readonly string DirtRoad = Language.Get("BlockSet_DirtRoad");
            //Vegetation

            public static readonly string Grass = Language.Get("BlockSet_GRASS");
            public static readonly string Fern = Language.Get("BlockSet_Fern");
            public static readonly string TallGrass = Language.Get("BlockSet_TallGrass");
            public static readonly string DeadBush = Language.Get("BlockSet_DeadBush");
            /// <summary>
            /// Wool reads a plain key, and each colour entry below appends its colour in upper
            /// snake case, for example BlockSet_WOOL_LIGHT_BLUE.
            /// </summary>
            public static readonly string Wool = Language.Get("BlockSet_WOOL");
            public static readonly string WoolBlack = Language.Get("BlockSet_WOOL_BLACK");

            public static readonly string WoolGrey = Language.Get("BlockSet_WOOL_GREY");
            public static readonly string WoolRed = Language.Get("BlockSet_WOOL_RED");
            public static readonly string WoolPink = Language.Get("BlockSet_WOOL_PINK");
            public static readonly string WoolGreen = Language.Get("BlockSet_WOOL_GREEN");
            public static readonly string WoolLime = Language.Get("BlockSet_WOOL_LIME");
            public static readonly string WoolBrown = Language.Get("BlockSet_WOOL_BROWN");
            public static readonly string WoolYellow = Language.Get("BlockSet_WOOL_YELLOW");
            public static readonly string WoolBlue = Language.Get("BlockSet_WOOL_BLUE");
            public static readonly string WoolLightBlue = Language.Get("BlockSet_WOOL_LIGHT_BLUE");
            public static readonly string WoolPurple = Language.Get("BlockSet_WOOL_PURPLE");
            public static readonly string WoolMagenta = Language.Get("BlockSet_WOOL_MAGENTA");
            public static readonly string WoolCyan = Language.Get("BlockSet_WOOL_CYAN");
            public static readonly string WoolOrange = Language.Get("BlockSet_WOOL_ORANGE");
            public static readonly string WoolLightGrey = Language.Get("BlockSet_WOOL_LIGHT_GREY");

            //Tree parts
            public static readonly string WoodOak = Language.Get("BlockSet_WOOD_OAK");
            public static readonly string WoodSpruce = Language.Get("BlockSet_WOOD_SPRUCE");
            public static readonly string WoodBirch = Language.Get("BlockSet_WOOD_BIRCH");
            public static readonly string WoodJungle = Language.Get("BlockSet_WOOD_JUNGLE");
            public static readonly string WoodAcacia = Language.Get("BlockSet_WOOD_ACACIA");
            public static readonly string WoodDarkOak = Language.Get("BlockSet_WOOD_DARK_OAK");
            /// <summary>
            /// Each wood kind appears as a Wood entry, a Planks entry and a Leaves entry; oak's
            /// planks and leaves keys carry no OAK part, being BlockSet_WOODEN_PLANKS and
            /// BlockSet_LEAVES.
            /// </summary>
            public static readonly string WoodOakPlanks = Language.Get("BlockSet_WOODEN_PLANKS");
            public static readonly string WoodSprucePlanks = Language.Get("BlockSet_WOODEN_SPRUCE_PLANKS");
            public static readonly string WoodBirchPlanks = Language.Get("BlockSet_WOODEN_BIRCH_PLANKS");
            public static readonly string WoodJunglePlanks = Language.Get("BlockSet_WOODEN_JUNGLE_PLANKS");
            public static readonly string WoodAcaciaPlanks = Language.Get("BlockSet_WOODEN_ACACIA_PLANKS");
            public static readonly string WoodDarkOakPlanks = Language.Get("BlockSet_WOODEN_DARK_OAK_PLANKS");
            public static readonly string OakLeaves = Language.Get("BlockSet_LEAVES");
            public static readonly string SpruceLeaves = Language.Get("BlockSet_SPRUCE_LEAVES");
            public static readonly string BirchLeaves = Language.Get("BlockSet_BIRCH_LEAVES");
            public static readonly string JungleLeaves = Language.Get("BlockSet_JUNGLE_LEAVES");
            public static readonly string AcaciaLeaves = Language.Get("BlockSet_ACACIA_LEAVES");
            public static readonly string DarkOakLeaves = Language.Get("BlockSet_DARK_OAK_LEAVES");

            //Building blocks 2
            public static readonly string SandStone = Language.Get("BlockSet_SANDSTONE");
            public static readonly string ChiseledSandstone = Language.Get("BlockSet_CHISELED_SANDSTONE");
            /// <summary>
            /// Reads BlockSet_PAVING_SANDSTONE, so its key and field name disagree.
            /// </summary>
            public static readonly string SmoothSandStone = Language.Get("BlockSet_PAVING_SANDSTONE");

            public static readonly string BrownMushroom = Language.Get("BlockSet_BROWN_MUSHROOM");
            public static readonly string RedMushroom = Language.Get("BlockSet_RED_MUSHROOM");
            public static readonly string SugarCane = Language.Get("BlockSet_SUGAR_CANE");
            /// <summary>
            /// Each of the six monster egg entries reads its own key, named after the block it is
            /// listed with, for example BlockSet_STONE_BRICK_MONSTER_EGG.
            /// </summary>
            public static readonly string StoneMonsterEgg = Language.Get("BlockSet_STONE_MONSTER_EGG");
            public static readonly string CobblestoneMonsterEgg = Language.Get("BlockSet_COBBLESTONE_MONSTER_EGG");
            public static readonly string StoneBrickMonsterEgg = Language.Get("BlockSet_STONE_BRICK_MONSTER_EGG");
            public static readonly string MossyStoneBrickMonsterEgg = Language.Get("BlockSet_MOSSY_STONE_BRICK_MONSTER_EGG");
            public static readonly string CrackedStoneBrickMonsterEgg = Language.Get("BlockSet_CRACKED_STONE_BRICK_MONSTER_EGG");
            public static readonly string ChiseledStoneBrickMonsterEgg = Language.Get("BlockSet_CHISELED_STONE_BRICK_MONSTER_EGG");

            public static readonly string StoneBrick = Language.Get("BlockSet_STONE_BRICK");
            /// <summary>
            /// Reads BlockSet_STONEBRICKMOSSY, the key StoneBrickMossy also uses, so the two fields
            /// name one entry.
            /// </summary>
            public static readonly string MossyStoneBrick = Language.Get("BlockSet_STONEBRICKMOSSY");
            public static readonly string CrackedStoneBrick = Language.Get("BlockSet_CRACKED_STONE_BRICK");
            public static readonly string ChiseledStoneBrick = Language.Get("BlockSet_CHISELED_STONE_BRICK");
            public static readonly string MyceliumBlock = Language.Get("BlockSet_MYCELIUM_BLOCK");
            /// <summary>
            /// Reads BlockSet_VINES_BLOCK; IronBars below is the last initializer to run when
            /// Blocks is first read.
            /// </summary>
            public static readonly string Vines = Language.Get("BlockSet_VINES_BLOCK");
            public static readonly string IronBars = Language.Get("BlockSet_IRON_BARS");
        }

        /// <summary>
        /// Like Blocks, reading any item name runs all of this class's lookups together, in
        /// declaration order.
        /// </summary>
        public class Items
        {
            public static readonly string Shears = Language.Get("ItemSet_SHEARS");

            //Swords
            public static readonly string WoodSword = Language.Get("ItemSet_WOOD_SWORD");

            /// <summary>
            /// Tools come in per-material groups of sword, shovel, pickaxe, axe and hoe, for wood,
            /// stone, iron, diamond and gold in that order, each reading a key such as
            /// ItemSet_IRON_PICKAXE.
            /// </summary>
            public static readonly string WoodShovel = Language.Get("ItemSet_WOOD_SHOVEL");
            public static readonly string WoodPickAxe = Language.Get("ItemSet_WOOD_PICKAXE");
            public static readonly string WoodAxe = Language.Get("ItemSet_WOOD_AXE");
            public static readonly string WoodHoe = Language.Get("ItemSet_WOOD_HOE");

            public static readonly string StoneSword = Language.Get("ItemSet_STONE_SWORD");

            public static readonly string StoneShovel = Language.Get("ItemSet_STONE_SHOVEL");
            public static readonly string StonePickAxe = Language.Get("ItemSet_STONE_PICKAXE");
            public static readonly string StoneAxe = Language.Get("ItemSet_STONE_AXE");
            public static readonly string StoneHoe = Language.Get("ItemSet_STONE_HOE");

            public static readonly string IronSword = Language.Get("ItemSet_IRON_SWORD");

            public static readonly string IronShovel = Language.Get("ItemSet_IRON_SHOVEL");
            public static readonly string IronPickAxe = Language.Get("ItemSet_IRON_PICKAXE");
            public static readonly string IronAxe = Language.Get("ItemSet_IRON_AXE");
            public static readonly string IronHoe = Language.Get("ItemSet_IRON_HOE");

            public static readonly string DiamondSword = Language.Get("ItemSet_DIAMOND_SWORD");

            public static readonly string DiamondShovel = Language.Get("ItemSet_DIAMOND_SHOVEL");
            public static readonly string DiamondPickAxe = Language.Get("ItemSet_DIAMOND_PICKAXE");
            public static readonly string DiamondAxe = Language.Get("ItemSet_DIAMOND_AXE");
            public static readonly string DiamondHoe = Language.Get("ItemSet_DIAMOND_HOE");

            public static readonly string GoldSword = Language.Get("ItemSet_GOLD_SWORD");

            public static readonly string GoldShovel = Language.Get("ItemSet_GOLD_SHOVEL");
            public static readonly string GoldPickAxe = Language.Get("ItemSet_GOLD_PICKAXE");
            public static readonly string GoldAxe = Language.Get("ItemSet_GOLD_AXE");
            public static readonly string GoldHoe = Language.Get("ItemSet_GOLD_HOE");

            /// <summary>
            /// WoodDoor, IronDoor and Bed read ItemSet_ keys, distinct from the BlockSet_ keys of
            /// the door and bed entries in Blocks, so the two sets of names come from separate
            /// entries.
            /// </summary>
            public static readonly string WoodDoor = Language.Get("ItemSet_WOOD_DOOR");
            public static readonly string IronDoor = Language.Get("ItemSet_IRON_DOOR");
            public static readonly string Bed = Language.Get("ItemSet_BED");
            public static readonly string Stick = Language.Get("ItemSet_STICK");
            public static readonly string IronIngot = Language.Get("ItemSet_IRON_INGOT");
            public static readonly string GoldIngot = Language.Get("ItemSet_GOLD_INGOT");
            public static readonly string DiamondIngot = Language.Get("ItemSet_DIAMOND_INGOT");
            /// <summary>
            /// Items.Coal reads ItemSet_COAL while Blocks.Coal reads BlockSet_COAL; qualify the
            /// class when using either.
            /// </summary>
            public static readonly string Coal = Language.Get("ItemSet_COAL");
            public static readonly string RawBeef = Language.Get("ItemSet_RAW_BEEF");
            public static readonly string RawPorkchop = Language.Get("ItemSet_RAW_PORKCHOP");
            /// <summary>
            /// The key ends in _ID, ItemSet_ROTTEN_FLESH_ID, unlike the other item keys.
            /// </summary>
            public static readonly string RottenFlash = Language.Get("ItemSet_ROTTEN_FLESH_ID");
            public static readonly string Steak = Language.Get("ItemSet_STEAK");
            public static readonly string CookedPorkchop = Language.Get("ItemSet_COOKED_PORKCHOP");
            public static readonly string Egg = Language.Get("ItemSet_EGG");
            public static readonly string Bread = Language.Get("ItemSet_BREAD");
            public static readonly string RawChiken = Language.Get("ItemSet_RAW_CHICKEN");
            public static readonly string CookedChiken = Language.Get("ItemSet_COOKED_CHICKEN");
            /// <summary>
            /// Carrot through Melon use mixed-case keys copied from the field names, while the food
            /// entries above use upper snake case.
            /// </summary>
            public static readonly string Carrot = Language.Get("ItemSet_Carrot");
            public static readonly string Potato = Language.Get("ItemSet_Potato");
            public static readonly string CookedPotato = Language.Get("ItemSet_CookedPotato");
            public static readonly string PoisonousPotato = Language.Get("ItemSet_PoisonousPotato");
            public static readonly string SpiderEye = Language.Get("ItemSet_SpiderEye");
            public static readonly string Melon = Language.Get("ItemSet_Melon");

            /// <summary>
            /// Armour comes in four-piece sets for leather, gold, iron and diamond, each reading
            /// ItemSet_ plus the material plus HELMET, CHEST, LEGS or BOOTS.
            /// </summary>
            public static readonly string LeatherHelmet = Language.Get("ItemSet_LEATHER_HELMET");
            public static readonly string LeatherChest = Language.Get("ItemSet_LEATHER_CHEST");
            public static readonly string LeatherLegs = Language.Get("ItemSet_LEATHER_LEGS");
            public static readonly string LeatherBoots = Language.Get("ItemSet_LEATHER_BOOTS");

            public static readonly string GoldHelmet = Language.Get("ItemSet_GOLD_HELMET");
            public static readonly string GoldChest = Language.Get("ItemSet_GOLD_CHEST");
            public static readonly string GoldLegs = Language.Get("ItemSet_GOLD_LEGS");
            public static readonly string GoldBoots = Language.Get("ItemSet_GOLD_BOOTS");

            public static readonly string IronHelmet = Language.Get("ItemSet_IRON_HELMET");
            public static readonly string IronChest = Language.Get("ItemSet_IRON_CHEST");
            public static readonly string IronLegs = Language.Get("ItemSet_IRON_LEGS");
            public static readonly string IronBoots = Language.Get("ItemSet_IRON_BOOTS");

            public static readonly string DiamondHelmet = Language.Get("ItemSet_DIAMOND_HELMET");
            public static readonly string DiamondChest = Language.Get("ItemSet_DIAMOND_CHEST");
            public static readonly string DiamondLegs = Language.Get("ItemSet_DIAMOND_LEGS");
            public static readonly string DiamondBoots = Language.Get("ItemSet_DIAMOND_BOOTS");
            public static readonly string Leather = Language.Get("ItemSet_LEATHER");
            public static readonly string Seeds = Language.Get("ItemSet_SEEDS");
            public static readonly string Wheat = Language.Get("ItemSet_WHEAT");
            public static readonly string PumpkinSeeds = Language.Get("ItemSet_PUMPKIN_SEEDS");
            public static readonly string MelonSeeds = Language.Get("ItemSet_MELON_SEEDS");

            /// <summary>
            /// The four bucket entries share the ItemSet_BUCKET_ prefix and differ only in the
            /// suffix EMPTY, MILK, WATER or LAVA.
            /// </summary>
            public static readonly string BucketEmpty = Language.Get("ItemSet_BUCKET_EMPTY");
            public static readonly string BucketMilk = Language.Get("ItemSet_BUCKET_MILK");
            public static readonly string BucketWater = Language.Get("ItemSet_BUCKET_WATER");
            public static readonly string BucketLava = Language.Get("ItemSet_BUCKET_LAVA");

            public static readonly string Feather = Language.Get("ItemSet_FEATHER");
            /// <summary>
            /// Reads the mixed-case key ItemSet_Silk, unlike Feather above.
            /// </summary>
            public static readonly string Silk = Language.Get("ItemSet_Silk");
            /// <summary>
            /// The only item whose key lacks the ItemSet_ prefix: it reads Mob_Spawner.
            /// </summary>
            public static readonly string MobSpawner = Language.Get("Mob_Spawner");
        }

        /// <summary>
        /// Unlike the other nested classes this one is static, so it cannot be instantiated or hold
        /// instance members; callers still read it as LangResources.Common.Play.
        /// </summary>
        public static class Common
        {
            public static readonly string Play = Language.Get("Common_Play");
            /// <summary>
            /// Its key uses a dot, Common.Teleport, while Play uses Common_Play with an underscore,
            /// so the two keys follow different naming schemes.
            /// </summary>
            public static readonly string Teleport = Language.Get("Common.Teleport");


        }
    }
}
