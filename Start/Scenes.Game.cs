// The Game scene's parts that the in-world jobs reach: the hand, the crush particles, the atlas
// materials and the HUD's windows, as the code looks them up by name or type.
using UnityEngine;

public static partial class Scenes
{
    // The held item: its animations and the model that shows the hand or the tool.
    private static void Hand(ItemGO item)
    {
        item.gameObject.AddComponent<Animation>();
        item.Model = Add<MeshFilter>(item.gameObject, "Model").transform;
        item.Model.gameObject.AddComponent<MeshRenderer>();
    }

    // The materials of the held item's mesh: blocks (opaque, transparent, translucent) and items.
    private static void Atlases(GameObject map)
    {
        var atlases = map.AddComponent<AtlasResources>();
        atlases.BlockSetMaterials = new[] { new Material((Material)null), new Material((Material)null), new Material((Material)null) };
        atlases.ItemsMaterials = new[] { new Material((Material)null) };
    }

    // The particles shown while digging and when a block breaks.
    private static void CrushParticles()
    {
        var particles = Add<BlockCrushParticles>(null, "BlockCrushParticles");
        particles.gameObject.AddComponent<ParticleSystem>();
        particles.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material((Material)null);
        particles.BlockHit = Add<ParticleSystem>(particles.gameObject, "BlockHit").gameObject;
        particles.BlockHit.AddComponent<MeshRenderer>();
    }

    // The game menu: its title label is found by name in its content table.
    private static GameMenuWnd GameMenuPrefab()
    {
        var menu = EngineHost.Prefab(new GameObject("GameMenuWnd")).AddComponent<GameMenuWnd>();
        menu.Content = Add<UITable>(menu.gameObject, "Content");
        Add<UILabel>(menu.Content.gameObject, "0.Label");
        return menu;
    }

    // The players list: its title label by name, and a list item for each player.
    private static PlayersListWnd PlayersListPrefab()
    {
        var list = EngineHost.Prefab(new GameObject("PlayersListWnd")).AddComponent<PlayersListWnd>();
        Add<UILabel>(list.gameObject, "Label");
        Set(list, "_listItem", EngineHost.Prefab(new GameObject("ListItem")).AddComponent<ListItem>());
        return list;
    }

    // The options window of the game menu: an item per setting, its value in a label or a slider
    // (with its "ValueLabel"), the skin as a player icon, and the skin list that Start sets up.
    private static OptionsWnd GameOptionsPrefab()
    {
        var options = EngineHost.Prefab(new GameObject("OptionsWnd")).AddComponent<OptionsWnd>();
        var go = options.gameObject;
        options.Username = OptionItem<UILabel>(go, "Username");
        options.Skin = OptionItem<PlayerIcon>(go, "Skin");
        Add<Animation>(options.Skin.Value, "Model");
        options.Sound = OptionItem<UILabel>(go, "Sound");
        options.InvertYAxis = OptionItem<UILabel>(go, "InvertYAxis");
        options.Help = OptionItem<UILabel>(go, "LeftHanded");
        options.SplitControls = OptionItem<UILabel>(go, "SplitControls");
        options.AutoJump = OptionItem<UILabel>(go, "AutoJump");
        options.HideMovePad = OptionItem<UILabel>(go, "HideMovePad");
        options.LockScreenOrientation = OptionItem<UILabel>(go, "LockScreenOrientation");
        Set(options, "_enableClouds", OptionItem<UILabel>(go, "EnableClouds"));
        options.ChunkLoadRadius = OptionItem<UISlider>(go, "ChunkLoadRadius");
        Add<UILabel>(options.ChunkLoadRadius.gameObject, "ValueLabel");
        options.DarkAreaBrightness = OptionItem<UISlider>(go, "DarkAreaBrightness");
        Add<UILabel>(options.DarkAreaBrightness.gameObject, "ValueLabel");
        options.SkinListWndPrefab = SkinListPrefab();
        return options;
    }

    private static OptionWndItem OptionItem<T>(GameObject parent, string name) where T : Component
    {
        var item = Add<OptionWndItem>(parent, name);
        item.Value = Add<T>(item.gameObject, "Value").gameObject;
        return item;
    }

    // The skin list: its title (the first label, anchored), cancel button, clipped table and scroll bar.
    private static SkinListWnd SkinListPrefab()
    {
        var list = EngineHost.Prefab(new GameObject("SkinListWnd")).AddComponent<SkinListWnd>();
        Add<UIAnchor>(list.gameObject, "Name").gameObject.AddComponent<UILabel>();
        list.CancelButton = Button(list.gameObject, "SkinCancel");
        list.CancelButton.gameObject.AddComponent<UIAnchor>();
        list.Table = Add<UITablePositioned>(list.gameObject, "Table");
        list.Table.gameObject.AddComponent<UIPanel>();
        new GameObject("Scrollbar").transform.parent = list.transform;
        var bar = Add<UIScrollBar>(list.gameObject, "ScrollBar");
        bar.backgroundWidget = Add<UISprite>(bar.gameObject, "Background");
        bar.foregroundWidget = Add<UISprite>(bar.gameObject, "Foreground");
        list.ListItem = EngineHost.Prefab(new GameObject("SkinItem")).AddComponent<ListImageItem>();
        return list;
    }
}
