// The main menu's windows, as the start builds them: the online help and the options with their
// tabs, items and skin list. Objects are named after the fields that hold them, or as noted.
using UnityEngine;

public static partial class Scenes
{
    // The online help: its back button ("Back") and one button for each HelpType, named after it.
    private static OnlineHelpWnd OnlineHelpWndPrefab()
    {
        var help = EngineHost.Prefab(new GameObject("OnlineHelpWnd")).AddComponent<OnlineHelpWnd>();
        Set(help, "_label", Add<UILabel>(help.gameObject, "HelpLabel"));
        Set(help, "_backBtn", Button(help.gameObject, "Back"));
        var buttons = new System.Collections.Generic.List<UIButtonAdv>();
        foreach (var type in System.Enum.GetNames(typeof(OnlineHelpWnd.HelpType)))
            buttons.Add(Button(help.gameObject, type));
        Set(help, "_buttons", buttons);
        return help;
    }

    // The options: the tabs "Multiplayer", "Graphics" and "Controls", the back button "Back", and
    // the items named after their fields (the left-handed item, field Help, is "LeftHanded"); an
    // item shows its value in "<item>Value", a slider item its number in "ValueLabel".
    private static OptionsWnd OptionsWndPrefab()
    {
        var options = EngineHost.Prefab(new GameObject("OptionsWnd")).AddComponent<OptionsWnd>();
        var go = options.gameObject;
        options.OptionLabel = Add<UILabel>(go, "OptionLabel");
        options.BackBtn = Button(go, "Back");

        options.MultiplayerGroup = Group(go, "MultiplayerGroup", "Multiplayer", out options.MultiplayerGroupBtn, out options.MultiplayerGroupLabel);
        options.Username = Item<UILabel>(options.MultiplayerGroup, "Username");
        options.Skin = Item<PlayerIcon>(options.MultiplayerGroup, "Skin");
        Add<Animation>(options.Skin.Value, "Model");

        options.GraphicsAndSoundGroup = Group(go, "GraphicsAndSoundGroup", "Graphics", out options.GraphicsAndSoundGroupBtn, out options.GraphicsAndSoundGroupLabel);
        options.Sound = Item<UILabel>(options.GraphicsAndSoundGroup, "Sound");
        options.ChunkLoadRadius = Item<UISlider>(options.GraphicsAndSoundGroup, "ChunkLoadRadius");
        Set(options, "_enableClouds", Item<UILabel>(options.GraphicsAndSoundGroup, "EnableClouds"));
        options.DarkAreaBrightness = Item<UISlider>(options.GraphicsAndSoundGroup, "DarkAreaBrightness");
        options.LockScreenOrientation = Item<UILabel>(options.GraphicsAndSoundGroup, "LockScreenOrientation");

        options.ControlsGroup = Group(go, "ControlsGroup", "Controls", out options.ControlsGroupBtn, out options.ControlsGroupLabel);
        options.InvertYAxis = Item<UILabel>(options.ControlsGroup, "InvertYAxis");
        options.Help = Item<UILabel>(options.ControlsGroup, "LeftHanded");
        options.SplitControls = Item<UILabel>(options.ControlsGroup, "SplitControls");
        options.AutoJump = Item<UILabel>(options.ControlsGroup, "AutoJump");
        options.HideMovePad = Item<UILabel>(options.ControlsGroup, "HideMovePad");

        options.SkinListWndPrefab = SkinListWndPrefab();
        return options;
    }

    // A tab: its group of items and the button (named name, labelled by the label) that shows it.
    private static GameObject Group(GameObject parent, string group, string name, out UIButtonAdv button, out UILabel label)
    {
        var go = new GameObject(group);
        go.transform.parent = parent.transform;
        button = Button(parent, name);
        label = button.Label;
        return go;
    }

    // An option item: icon, name label and its value object carrying T.
    private static OptionWndItem Item<T>(GameObject group, string name) where T : Component
    {
        var item = Add<OptionWndItem>(group, name);
        item.Icon = Add<UISprite>(item.gameObject, name + "Icon");
        item.Label = Add<UILabel>(item.gameObject, name + "Label");
        item.Value = Add<T>(item.gameObject, name + "Value").gameObject;
        if (typeof(T) == typeof(UISlider)) Add<UILabel>(item.gameObject, "ValueLabel");
        return item;
    }

    // The skin list: its title label, the cancel button, a scroll bar and the table that the
    // skins are added to, named "0000", "0001" … in the order of Skin.
    private static SkinListWnd SkinListWndPrefab()
    {
        var list = EngineHost.Prefab(new GameObject("SkinListWnd")).AddComponent<SkinListWnd>();
        Add<UILabel>(list.gameObject, "SkinListLabel").gameObject.AddComponent<UIAnchor>();
        list.Background = Add<UISprite>(list.gameObject, "Background");
        list.CancelButton = Button(list.gameObject, "CancelButton");
        list.CancelButton.gameObject.AddComponent<UIAnchor>();
        var bar = Add<UIScrollBar>(list.gameObject, "Scrollbar");
        bar.backgroundWidget = Add<UISprite>(bar.gameObject, "ScrollBackground");
        bar.foregroundWidget = Add<UISprite>(bar.gameObject, "ScrollForeground");
        list.Table = Add<UITablePositioned>(list.gameObject, "Table");
        list.Table.gameObject.AddComponent<UIPanel>();
        list.ListItem = EngineHost.Prefab(new GameObject("ListItem")).AddComponent<ListImageItem>();
        list.ListItem.Image = Add<UISprite>(list.ListItem.gameObject, "Image");
        list.ListItem.Label = Add<UILabel>(list.ListItem.gameObject, "SkinName");
        return list;
    }
}
