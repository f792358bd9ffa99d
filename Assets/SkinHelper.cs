/*
 * Maps a skin to a UV offset: x is (value mod 4)/4 and y is 1 minus row × 0.125, so skin 5 gives
 * (0.25, 0.875).
 */
using UnityEngine;

public static class SkinHelper
{
    public static Vector2 GetSkin(Skin skin)
    {
        int iSkin = (byte)skin;
        float uvLeft = iSkin / 4f - Mathf.Floor(iSkin / 4f);
        float uvTop = 1f - Mathf.Floor((byte)skin / 4f) * 0.125f;

        var savedSkin = new Vector2(uvLeft, uvTop);
        return savedSkin;
    }
}
