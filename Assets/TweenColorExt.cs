/*
 * Extension helpers that restart a TweenColor forward from its beginning; FadeTo first replaces
 * its start and end colors.
 */
using UnityEngine;


public static class TweenColorExt
{
    public static void FadeTo(this TweenColor fadeSprite, Color fadeFrom, Color fadeTo)
    {
        fadeSprite.to = fadeTo;
        fadeSprite.from = fadeFrom;
        fadeSprite.ResetToBeginning();
        fadeSprite.Play(true);
    }

    public static void Fade(this TweenColor fadeSprite)
    {
        fadeSprite.ResetToBeginning();
        fadeSprite.Play(true);
    }
}
