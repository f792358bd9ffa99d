/*
 * Shows block names: setting Text activates the object, swaps the label text and replays the color
 * tween from its start.
 */
using UnityEngine;

public class BlockNameLabel : MonoBehaviour
{
    public UILabel Label;

    public string Text
    {
        set
        {
            if (Enabled == false)
            {
                Enabled = true;
            }
            Label.text = value;
            // Rewinding before Play makes the tween start over on every set, even when a previous
            // run has not finished.
            TweenColor.ResetToBeginning();
            TweenColor.Play(true);
        }
    }

    public bool Enabled
    {
        get
        {
            return gameObject.activeSelf;
        }
        set
        {
            gameObject.SetActive(value);
        }
    }

    public TweenColor TweenColor;
}
