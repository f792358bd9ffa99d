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

    // In-world parts that other players' jobs go through (moving, digging), wired here until the
    // in-world wiring of issue 8 lands: the camera is the player's head, the HUD's hand model
    // animates, the dig particles have their system, the players list has its title.
    private static void InWorldParts(Game game)
    {
        Camera.main.transform.parent = game.Player.transform;
        Camera.main.transform.localPosition = new Vector3(0, 1.6f, 0);
        game.HUDPrefab.transform.Find("ItemGO").gameObject.AddComponent<Animation>();
        var crush = GameObject.Find("BlockCrushParticles");
        crush.AddComponent<ParticleSystem>();
        crush.AddComponent<MeshRenderer>().sharedMaterial = new Material((Material)null);
        var hit = Add<MeshRenderer>(crush, "BlockHit");
        hit.gameObject.AddComponent<ParticleSystem>();
        Set(crush.GetComponent<BlockCrushParticles>(), "BlockHit", hit.gameObject);
        var players = EngineHost.Prefab(new GameObject("PlayersListWnd")).AddComponent<PlayersListWnd>();
        Add<UILabel>(players.gameObject, "Label");
        game.HUDPrefab.PlayersListWndPrefab = players;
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
