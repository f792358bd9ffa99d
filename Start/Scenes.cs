// The scenes that the client loads by name, as the start builds them: the root objects with the
// project's own components, wired where the code looks things up. What is left unset gets the
// engine stand-in's blank placeholders.
using UnityEngine;

public static class Scenes
{
    public static void BuildMenu()
    {
        var root = new GameObject("UI Root");
        var menu = Add<MainMenu>(root, "MainMenu");
        var buttons = new GameObject("MainButtons");
        buttons.transform.parent = menu.transform;
        menu.GetType();
        Set(menu, "_playButton", Button(buttons, "Play"));
        Set(menu, "_helpButton", Button(buttons, "Help"));
        Set(menu, "_rateUsButton", Button(buttons, "RateUs"));
        Set(menu, "_moreButton", Button(buttons, "More"));
        Set(menu, "_optionsButton", Button(buttons, "Options"));
        Set(menu, "_versionLabel", Add<UILabel>(menu.gameObject, "Version"));
        Set(Add<UIInput>(menu.gameObject, "ServerAddress"), "label", Add<UILabel>(menu.gameObject, "ServerAddressLabel"));
        Set(menu, "_serverAddressInput", menu.transform.Find("ServerAddress").GetComponent<UIInput>());
        Set(menu, "_mainButtonsAnchor", buttons.AddComponent<UIAnchor>());
        Set(menu, "_progressBarPrefab", ProgressBarPrefab());
        Set(menu, "_loaderPrefab", LoaderPrefab());

        var input = Add<PlayerInput>(null, "PlayerInput");
        input.PlayerCamera = Add<Camera>(null, "MenuCamera");
        Add<AudioContainer>(Add<Audio>(null, "Audio").gameObject, "AudioContainer");
        Add<MemoryController>(null, "MemoryController");
        Add<ScriptHost>(null, "ScriptHost");
    }

    public static void BuildEmpty()
    {
        Add<GameSceneLoader>(null, "GameSceneLoader");
    }

    public static void BuildGame()
    {
        var camera = Add<Camera>(null, "Main Camera");
        camera.gameObject.tag = "MainCamera";
        Add<ThreadProcessor>(null, "ThreadProcessor");
        var map = Add<Map>(null, "Map");
        map.gameObject.AddComponent<ItemSet>();
        var input = Add<PlayerInput>(null, "PlayerInput");
        input.PlayerCamera = camera;
        Add<TimeController>(null, "TimeController");
        Add<EntityList>(null, "EntityList");
        Add<ParticleGenerator>(null, "ParticleGenerator");
        Add<BlockCrushParticles>(null, "BlockCrushParticles");

        var game = Add<Game>(null, "Game");
        game.HUDPrefab = EngineHost.Prefab(new GameObject("UI")).AddComponent<HUD>();
        game.Map = map;
        game.MapOptimizer = Add<MapOptimizer>(null, "MapOptimizer");
        game.Player = Add<Player>(null, "Player");
        game.Environment = Add<Environment>(null, "Environment");
        game.UserInput = input;
        var multiplayer = game.gameObject.AddComponent<MultiplayerGame>();
        Set(multiplayer, "_map", map);
        Set(multiplayer, "_userInput", input);
        Set(multiplayer, "_mapOptimizer", game.MapOptimizer);
    }

    // The loading screen: kept across scene loads, found by its children's names.
    private static ProgressBar ProgressBarPrefab()
    {
        var bar = EngineHost.Prefab(new GameObject("ProgressBar")).AddComponent<ProgressBar>();
        bar.gameObject.AddComponent<Undestroyable>();
        Add<UISlider>(bar.gameObject, "Progress");
        Add<UILabel>(bar.gameObject, "TitleLabel");
        Button(bar.gameObject, "CancelLoading");
        Set(bar, "_tipsLabel", Add<UILabel>(bar.gameObject, "Tip"));
        Set(bar, "_nextIcon", Button(bar.gameObject, "NextTip"));
        return bar;
    }

    // The spinning wait sign.
    private static Loader LoaderPrefab()
    {
        var loader = EngineHost.Prefab(new GameObject("Loader")).AddComponent<Loader>();
        Add<UISprite>(loader.gameObject, "LoaderSprite");
        return loader;
    }

    // A new object named name, under parent, carrying T.
    private static T Add<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    // A button with its label, as NGUI's prefabs hold them.
    private static UIButtonAdv Button(GameObject parent, string name)
    {
        var button = Add<UIButtonAdv>(parent, name);
        Add<UILabel>(button.gameObject, name + "Label");
        return button;
    }

    // A scene reference set as the editor sets a script's serialised field.
    private static void Set(Component owner, string field, object value)
    {
        owner.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic
                                        | System.Reflection.BindingFlags.Public).SetValue(owner, value);
    }
}
