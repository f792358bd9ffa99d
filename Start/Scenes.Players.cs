// Other players in the world: the Enemy prefab that MultiplayerGame instantiates for each neighbour.
using System.Globalization;
using UnityEngine;

public static partial class Scenes
{
    // Another player's figure: the model (skin renderer, animations), the nickname and the chat cloud.
    private static Enemy EnemyPrefab()
    {
        var enemy = EngineHost.Prefab(new GameObject("Enemy")).AddComponent<Enemy>();
        var model = Add<MeshRenderer>(enemy.gameObject, "Model");
        model.gameObject.AddComponent<Animation>();
        model.gameObject.AddComponent<EnemyVisibilityChecker>();
        enemy.NickName = Add<UILabel>(enemy.gameObject, "NickName");
        enemy.ChatCloud = Add<UILabel>(enemy.gameObject, "ChatCloud");
        enemy.gameObject.AddComponent<FigureView>();
        return enemy;
    }
}

// What a person sees of another player's figure, as the start shows it (it draws nothing): where
// it stands once it stops walking, whether it digs, and that it is gone, logged when that changes.
public class FigureView : MonoBehaviour
{
    private string _name, _seen;

    private void LateUpdate()
    {
        _name = name;
        var animation = GetComponentInChildren<Animation>();
        if (animation.IsPlaying("Walk")) return;
        var p = transform.position;
        var seen = string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.0}, {2:0.0}, {3:0.0}){4}",
                                 name, p.x, p.y, p.z, animation.IsPlaying("Dig") ? ", digging" : "");
        if (seen != _seen) Debug.Log(_seen = seen);
    }

    private void OnDisable()
    {
        if (_seen != null) Debug.Log(_name + " is gone");
        _seen = null;
    }
}
