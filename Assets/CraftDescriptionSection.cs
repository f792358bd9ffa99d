/*
 * Text panel whose label is resized to 95% of the background whenever Scale is set, leaving a
 * margin inside the sprite.
 */
using Assets.Scripts.Multiplayer;
using UnityEngine;

public class CraftDescriptionSection : MonoBehaviour
{
    public UISprite Background;
    public UILabel TextLbl;

    public Vector2 Scale
    {
        get { return Background.GetVector2Scale(); }
        set
        {
            Background.SetVector2Scale(value);
            TextLbl.SetVector2Scale(value * 0.95f);
        }
    }

    public string Text
    {
        get { return TextLbl.text; }
        set { TextLbl.text = value; }
    }
}
