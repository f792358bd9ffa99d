/*
 * List row with an image; setting Sprite resizes the image to its native pixel size and
 * reactivates the image object.
 */
using UnityEngine;

public class ListImageItem : ListItem
{
    public string Sprite
    {
        get{ return Image.spriteName; }
        set
        {
            Image.spriteName = value;
            Image.MakePixelPerfect();
            Image.gameObject.SetActive(false);
            Image.gameObject.SetActive(true);
        }
    }
    public UISprite Image;
}
