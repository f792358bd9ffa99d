/*
 * Packs and unpacks RGBA colours held in one int, one byte per channel, and defines a set of named
 * opaque colours. The static constructor picks each channel's bit offset from the platform byte
 * order, so the bytes sit in memory as red, green, blue, alpha on either kind of machine. Every
 * pack, unpack and alpha method shifts by those offsets. toBigEndian and fromBigEndian convert
 * between this native layout and one with red in the top byte.
 */
using UnityEngine;
using System;

public static class Colour
{
    /// <summary>
    /// Bits of the alpha byte at the native offset; colourmask is its complement and keeps the
    /// other three channels. Both are set at the end of the static constructor.
    /// </summary>
    private static int alphaMask;
    private static int colourmask;

    private static readonly int redOffset;
    private static readonly int greenOffset;
    private static readonly int blueOffset;
    private static readonly int alphaOffset;

    public static readonly int white;
    public static readonly int black;
    public static readonly int grey;
    public static readonly int darkgrey;
    public static readonly int lightgrey;
    public static readonly int red;
    public static readonly int green;
    public static readonly int blue;
    public static readonly int yellow;
    public static readonly int cyan;
    public static readonly int magenta;
    public static readonly int orange;
    public static readonly int springGreen;
    public static readonly int turquoise;
    public static readonly int ocean;
    public static readonly int violet;
    public static readonly int raspberry;

    static Colour ()
    {
        bool bigEndian = !BitConverter.IsLittleEndian;
        // On little-endian machines the lowest byte is stored first, so red at offset 0 lands at
        // the first byte in memory; on big-endian machines the highest byte comes first, so red
        // goes to offset 24.
        redOffset = bigEndian ? 24 : 0;
        greenOffset = bigEndian ? 16 : 8;
        blueOffset = bigEndian ? 8 : 16;
        alphaOffset = bigEndian ? 0 : 24;

        // The offsets must already be set here, because packFloat calls packInt, which shifts by
        // them; with the offsets still 0 all four channels would be ORed into the same byte.
        white = packFloat(1, 1, 1, 1);
        black = packFloat(0, 0, 0, 1);
        grey = packFloat(0.5f, 0.5f, 0.5f, 1);
        darkgrey = packFloat(0.25f, 0.25f, 0.25f, 1);
        lightgrey = packFloat (0.75f, 0.75f, 0.75f, 1);
        red = packFloat(1, 0, 0, 1);
        green = packFloat(0, 1, 0, 1);
        blue = packFloat(0, 0, 1, 1);
        yellow = packFloat(1, 1, 0, 1);
        cyan = packFloat(0, 1, 1, 1);
        magenta = packFloat(1, 0, 1, 1);
        orange = packFloat(1, 0.5f, 0, 1);
        springGreen = packFloat(0.5f, 1, 0, 1);
        turquoise = packFloat(0, 1, 0.5f, 1);
        ocean = packFloat(0, 0.5f, 1, 1);
        violet = packFloat(0.5f, 0, 1, 1);
        raspberry = packFloat(1, 0, 0.5f, 1);

        alphaMask = 255 << alphaOffset;
        colourmask = ~alphaMask;
    }

    /// <summary>
    /// Builds red:green:blue:alpha with red in the top byte whatever the platform. On
    /// little-endian, opaque red (0xFF0000FF in the native layout) becomes 0xFF0000FF here as well.
    /// </summary>
    public static int toBigEndian(int rgba)
    {
        return (redi(rgba) << 24) | (greeni(rgba) << 16) | (bluei(rgba) << 8) | alphai(rgba);
    }

    /// <summary>
    /// Reads the channels from the big-endian layout, with red in the top byte, and repacks them in
    /// the native layout; the inverse of toBigEndian.
    /// </summary>
    public static int fromBigEndian(int rgba)
    {
        int r = (rgba >> 24) & 0xff;
        int g = (rgba >> 16) & 0xff;
        int b = (rgba >> 8) & 0xff;
        int a = rgba & 0xff;

        return packInt(r, g, b, a);
    }

    /// <summary>
    /// Reuses the caller's array when one is given, which must hold at least 4 elements; null makes
    /// a new one. The result holds red, green, blue and alpha, each in the range 0 to 1.
    /// </summary>
    public static float[] toArray (int rgba, float[] array)
    {
        if (array == null)
        {
            array = new float[4];
        }

        array [0] = redf (rgba);
        array [1] = greenf (rgba);
        array [2] = bluef (rgba);
        array [3] = alphaf (rgba);

        return array;
    }

    /// <summary>
    /// Keeps only the low 8 bits of each argument, so 256 becomes 0 and 300 becomes 44, then ORs
    /// the channels together at their native offsets.
    /// </summary>
    public static int packInt (int r, int g, int b, int a)
    {
        r = (r & 255) << redOffset;
        g = (g & 255) << greenOffset;
        b = (b & 255) << blueOffset;
        a = (a & 255) << alphaOffset;
        return r | g | b | a;
    }


    /// <summary>
    /// Scales by 255 and truncates toward zero, so 0.5f gives 127 and not 128; values above 1 wrap
    /// through the 8-bit mask in packInt.
    /// </summary>
    public static int packFloat (float r, float g, float b, float a)
    {
        int ri = (int)(r * 255);
        int gi = (int)(g * 255);
        int bi = (int)(b * 255);
        int ai = (int)(a * 255);
        return packInt (ri, gi, bi, ai);
    }

    /// <summary>
    /// Gives 0 to 1; the grey constant gives 127/255, about 0.498.
    /// </summary>
    public static float redf (int rgba)
    {
        return redi (rgba) / 255f;
    }

    public static float greenf (int rgba)
    {
        return greeni (rgba) / 255f;
    }

    public static float bluef (int rgba)
    {
        return bluei (rgba) / 255f;
    }

    public static float alphaf (int rgba)
    {
        return alphai (rgba) / 255f;
    }

    public static int redi (int rgba)
    {
        // Masking after the shift drops any sign bits that the arithmetic shift copies down when
        // the top byte is 128 or more.
        return (rgba >> redOffset) & 255;
    }

    public static int greeni (int rgba)
    {
        return (rgba >> greenOffset) & 255;
    }

    public static int bluei (int rgba)
    {
        return (rgba >> blueOffset) & 255;
    }

    public static int alphai (int rgba)
    {
        return (rgba >> alphaOffset) & 255;
    }

    /// <summary>
    /// Clears the old alpha byte with colourmask, then ORs in the low 8 bits of alpha; the colour
    /// channels are left unchanged.
    /// </summary>
    public static int withAlphai (int colour, int alpha)
    {
        colour &= colourmask;
        alpha = (alpha & 255) << alphaOffset;
        colour |= alpha;
        return colour;
    }

    /// <summary>
    /// Overwrites each element in place; a null array throws.
    /// </summary>
    public static void withAlphai (int[] colours, int alpha)
    {
        for (int i = 0; i < colours.Length; i++)
        {
            colours [i] = withAlphai (colours [i], alpha);
        }
    }

    /// <summary>
    /// Gives decimal channels separated by colons, for example "255:0:0:255" for red.
    /// </summary>
    public static string toString (int rgba)
    {
        return redi (rgba) + ":" + greeni (rgba) + ":" + bluei (rgba) + ":" + alphai (rgba);
    }
}
