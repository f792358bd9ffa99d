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
}
