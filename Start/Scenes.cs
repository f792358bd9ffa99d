// The scenes that the client loads by name, as the start builds them: the root objects with the
// project's own components, wired where the code looks things up. What is left unset gets the
// engine stand-in's blank placeholders.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the main menu scene. A "UI Root" holds the MainMenu, and all its main buttons share
    /// one "MainButtons" parent, so the single UIAnchor set as _mainButtonsAnchor places them
    /// together. The input, camera, audio, memory and host objects get a null parent and so sit at
    /// the scene's top level.
    /// </summary>
    public static void BuildMenu()
    {
        var root = new GameObject("UI Root");
        var menu = Add<MainMenu>(root, "MainMenu");
        var buttons = new GameObject("MainButtons");
        buttons.transform.parent = menu.transform;
        menu.GetType();
        // Each Set names a field of MainMenu by string. A misspelt or renamed field makes GetField
        // return null, and SetValue then throws NullReferenceException. Renaming a field therefore
        // means changing the string here too.
        Set(menu, "_playButton", Button(buttons, "Play"));
        Set(menu, "_helpButton", Button(buttons, "Help"));
        Set(menu, "_rateUsButton", Button(buttons, "RateUs"));
        Set(menu, "_moreButton", Button(buttons, "More"));
        Set(menu, "_optionsButton", Button(buttons, "Options"));
        Set(menu, "_versionLabel", Add<UILabel>(menu.gameObject, "Version"));
        // The input's own "label" field is wired to a label named "ServerAddressLabel". Both
        // objects sit directly under the menu object.
        Set(Add<UIInput>(menu.gameObject, "ServerAddress"), "label", Add<UILabel>(menu.gameObject, "ServerAddressLabel"));
        // Find searches only the menu's direct children by name, so this lookup depends on the
        // line above having put "ServerAddress" directly under the menu.
        Set(menu, "_serverAddressInput", menu.transform.Find("ServerAddress").GetComponent<UIInput>());
        Set(menu, "_mainButtonsAnchor", buttons.AddComponent<UIAnchor>());
        Set(menu, "_progressBarPrefab", ProgressBarPrefab());
        Set(menu, "_loaderPrefab", LoaderPrefab());
        Set(menu, "_languageList", Add<UIPopupList>(buttons, "Language"));
        // The menu's options window and the HUD's options window come from separate
        // OptionsWndPrefab calls. Each therefore gets its own prefab, with its own skin list.
        menu.OnlineHelpWndPrefab = OnlineHelpWndPrefab();
        menu.OptionsWndPrefab = OptionsWndPrefab();

        var input = Add<PlayerInput>(null, "PlayerInput");
        // The menu camera is a bare top-level camera. Only BuildGame tags its camera "MainCamera".
        input.PlayerCamera = Add<Camera>(null, "MenuCamera");
        Add<AudioContainer>(Add<Audio>(null, "Audio").gameObject, "AudioContainer");
        Add<MemoryController>(null, "MemoryController");
        Add<ScriptHost>(null, "ScriptHost");
    }

    public static void BuildEmpty()
    {
        Add<GameSceneLoader>(null, "GameSceneLoader");
    }

    /// <summary>
    /// Builds the game scene, where later steps read results from earlier ones. The camera and
    /// input must exist before the Player, Environment and Game take them. The Map must exist
    /// before MapResources and MultiplayerGame reference it. The MapOptimizer must be stored on the
    /// Game before _mapOptimizer is copied from it.
    /// </summary>
    public static void BuildGame()
    {
        var camera = Add<Camera>(null, "Main Camera");
        // Unity's Camera.main finds a camera by this tag.
        camera.gameObject.tag = "MainCamera";
        Add<ThreadProcessor>(null, "ThreadProcessor");
        var map = Add<Map>(null, "Map");
        map.gameObject.AddComponent<ItemSet>();
        Atlases(map.gameObject);
        // The chunklet prefab is its own prefab object, not a child of the map. MapResources only
        // refers to it.
        map.gameObject.AddComponent<MapResources>().ChunkletGoPrefab = EngineHost.Prefab(new GameObject("Chunklet")).AddComponent<ChunkletGO>();
        var input = Add<PlayerInput>(null, "PlayerInput");
        input.PlayerCamera = camera;
        Add<MemoryController>(null, "MemoryController");
        Add<ScriptHost>(null, "ScriptHost");
        Add<AudioContainer>(Add<Audio>(null, "Audio").gameObject, "AudioContainer");
        Add<ParticleGenerator>(null, "ParticleGenerator");
        CrushParticles();

        var game = Add<Game>(null, "Game");
        // Under the Game, so that it outlives MultiplayerGame when the scene unloads.
        Add<TimeController>(game.gameObject, "TimeController");
        game.HUDPrefab = HudPrefab();
        game.Map = map;
        game.MapOptimizer = Add<MapOptimizer>(null, "MapOptimizer");
        game.Player = Add<Player>(null, "Player");
        Add<PlayerModel>(game.Player.gameObject, "PlayerModel");
        // The camera becomes a child of the player, so it follows the player's movement. Its local
        // offset puts it 1.6 units above the player's origin.
        camera.transform.parent = game.Player.transform;
        camera.transform.localPosition = new Vector3(0, 1.6f, 0);
        game.Environment = Environment(camera, map);
        game.UserInput = input;
        // MultiplayerGame sits on the same object as the Game. Its private fields are set by name,
        // so each string must match a field on its type.
        var multiplayer = game.gameObject.AddComponent<MultiplayerGame>();
        Set(multiplayer, "_map", map);
        Set(multiplayer, "_userInput", input);
        Set(multiplayer, "_mapOptimizer", game.MapOptimizer);
        // Each BuildGame call builds a new Enemy prefab for this MultiplayerGame.
        Set(multiplayer, "_enemyPrefab", EnemyPrefab());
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
        // The next-tip button is stored in the field _nextIcon.
        Set(bar, "_nextIcon", Button(bar.gameObject, "NextTip"));
        return bar;
    }

    // The game's HUD, with the children that its parts look up by name.
    private static HUD HudPrefab()
    {
        var hud = EngineHost.Prefab(new GameObject("UI")).AddComponent<HUD>();
        hud.Joystick = Add<Joystick>(hud.gameObject, "Joystick");
        hud.Joystick.gameObject.AddComponent<UIAnchor>();
        Add<UISprite>(hud.Joystick.gameObject, "CrossBackground");
        // "Buttons" is an empty object under the joystick, with no component of its own.
        new GameObject("Buttons").transform.parent = hud.Joystick.transform;
        Hand(Add<ItemGO>(hud.gameObject, "ItemGO"));
        var debugPanel = new GameObject("DebugPanel");
        debugPanel.transform.parent = hud.transform;
        Add<NetworkDebug>(debugPanel, "NetworkDebug");
        Add<PoolsDebug>(debugPanel, "PoolsDebug");
        Add<ThreadsDebug>(debugPanel, "ThreadsDebug");
        var bottomRight = Add<UITablePositioned>(hud.gameObject, "BottomRightButtons");
        bottomRight.gameObject.AddComponent<UIAnchor>();
        Set(hud, "_jumpButton", Button<UIIconButton>(bottomRight.gameObject, "Jump"));
        Set(hud, "_flyButton", Button<UIStateButton>(bottomRight.gameObject, "Fly"));
        Set(hud, "_sneakButton", Button<UIStateButton>(bottomRight.gameObject, "Sneak"));
        Set(hud, "_chatButton", Button(hud.gameObject, "Chat"));
        Set(hud, "_toggleChatButton", Button(hud.gameObject, "ToggleChat"));
        // Find("ToggleChat") works because Button placed the toggle directly under the HUD. The
        // arrow sprite becomes its child, beside "ToggleChatLabel".
        Add<UISprite>(hud.transform.Find("ToggleChat").gameObject, "ArrowSprite");
        Set(hud, "_menuButton", Button(hud.gameObject, "Menu"));
        hud.PositionInfo = Add<PositionInfo>(hud.gameObject, "PositionInfo");
        Add<UISprite>(hud.PositionInfo.gameObject, "Background");
        // The five labels are created by name and then looked up again by the same names below.
        // Changing a name in only one place makes Find return null, and GetComponent then throws
        // NullReferenceException.
        foreach (var label in new[] { "Direction", "ChunkX", "ChunkZ", "TTL", "Position" })
            Add<UILabel>(hud.PositionInfo.gameObject, label);
        Set(hud.PositionInfo, "_directionLabel", hud.PositionInfo.transform.Find("Direction").GetComponent<UILabel>());
        Set(hud.PositionInfo, "_chunkLabelX", hud.PositionInfo.transform.Find("ChunkX").GetComponent<UILabel>());
        Set(hud.PositionInfo, "_chunkLabelZ", hud.PositionInfo.transform.Find("ChunkZ").GetComponent<UILabel>());
        Set(hud.PositionInfo, "_ttlLabel", hud.PositionInfo.transform.Find("TTL").GetComponent<UILabel>());
        Set(hud.PositionInfo, "_positionLabel", hud.PositionInfo.transform.Find("Position").GetComponent<UILabel>());
        hud.Toolbox = Add<Toolbox>(hud.gameObject, "Toolbox");
        hud.Toolbox.PrefabWindows = new ToolboxWnd[] { EngineHost.Prefab(new GameObject("Inventory")).AddComponent<InventoryWnd>() };
        hud.ChatWnd = Add<UITablePositioned>(hud.gameObject, "ChatWnd").gameObject.AddComponent<OnScreenMessagesWnd>();
        hud.ChatWnd.gameObject.AddComponent<UIAnchor>();
        hud.GameMenuWndPrefab = GameMenuPrefab();
        hud.PlayersListWndPrefab = PlayersListPrefab();
        hud.OptionsWndPrefab = OptionsWndPrefab();
        hud.SystemMessagesWnd = Add<UITablePositioned>(hud.gameObject, "SystemMessagesWnd").gameObject.AddComponent<OnScreenMessagesWnd>();
        return hud;
    }

    // The sky: sun, moon, stars and clouds.
    private static Environment Environment(Camera camera, Map map)
    {
        var environment = Add<Environment>(null, "Environment");
        // PlayerCamera receives the camera's Transform, while BackgroundCamera below is given the
        // Camera itself.
        Set(environment, "PlayerCamera", camera.transform);
        Set(environment, "Map", map);
        environment.BackgroundCamera = camera;
        Set(environment, "Sun", Add<SunController>(environment.gameObject, "Sun"));
        var moon = Add<MoonController>(environment.gameObject, "Moon");
        moon.MoonPhases = new[] { new Material((Material)null) };
        Set(environment, "Moon", moon);
        var stars = Add<StarsController>(environment.gameObject, "Stars");
        stars.StarPrefab = EngineHost.Prefab(new GameObject("Star"));
        // A star prefab carries its renderer and filter on a child named "StarMesh", while the
        // cloud prefab carries them on its root object.
        Add<MeshRenderer>(stars.StarPrefab, "StarMesh").gameObject.AddComponent<MeshFilter>();
        Set(environment, "Stars", stars);
        environment.Clouds = Add<CloudController>(environment.gameObject, "Clouds");
        environment.Clouds.CloudPrefab = EngineHost.Prefab(new GameObject("Cloud"));
        environment.Clouds.CloudPrefab.AddComponent<MeshFilter>();
        environment.Clouds.CloudPrefab.AddComponent<MeshRenderer>();
        return environment;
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
        // A null parent leaves the object at the scene's top level.
        if (parent != null) go.transform.parent = parent.transform;
        // When the new object already has a T, that component is returned instead of a second one
        // being added. For example, every new GameObject already has a Transform.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    // A button with its sprite and label, as NGUI's prefabs hold them.
    private static UIButtonAdv Button(GameObject parent, string name)
    {
        return Button<UIButtonAdv>(parent, name);
    }

    /// <summary>
    /// Creates an object under parent carrying T, adds a UISprite to that same object, and adds a
    /// child label named name plus "Label". For example, Button(buttons, "Play") gives "Play" with
    /// a child "PlayLabel".
    /// </summary>
    private static T Button<T>(GameObject parent, string name) where T : UIButtonAdv
    {
        var button = Add<T>(parent, name);
        button.gameObject.AddComponent<UISprite>();
        Add<UILabel>(button.gameObject, name + "Label");
        return button;
    }

    // A scene reference set as the editor sets a script's serialised field.
    private static void Set(Component owner, string field, object value)
    {
        // Looks up a public or non-public instance field on the owner's runtime type; a private
        // field declared only on a base class is not found this way. A missing field leaves
        // GetField returning null, so SetValue throws NullReferenceException, and a value of the
        // wrong type makes SetValue throw ArgumentException.
        owner.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic
                                        | System.Reflection.BindingFlags.Public).SetValue(owner, value);
    }
}
