/*
 * Two-dimensional simplex noise: a smooth pseudo-random field over the plane, in about -1..1,
 * that is the same for the same point on every run. The plane is skewed into a grid of
 * triangles; each of the three corners of the triangle holding the point adds a gradient picked
 * by hashing the corner's integer coordinates, weighted by a kernel that falls to zero at a
 * distance of about 0.7. Nearby points give nearby values, which CloudGenerator uses for cloud
 * shapes.
 */
using System;

public static class PerlinSimplexNoise
{
    // Skews (x, y) onto the triangle grid and back.
    private static readonly float F2 = 0.5f * ((float)Math.Sqrt(3.0) - 1.0f);
    private static readonly float G2 = (3.0f - (float)Math.Sqrt(3.0)) / 6.0f;

    private static readonly float[] GradX = { 1, -1, 1, -1, 1, -1, 0, 0 };
    private static readonly float[] GradY = { 1, 1, -1, -1, 0, 0, 1, -1 };

    public static float noise(float x, float y)
    {
        // The cell of the skewed grid that holds the point.
        var s = (x + y) * F2;
        var i = MathUtils.FastFloor(x + s);
        var j = MathUtils.FastFloor(y + s);

        // The point relative to the cell's first corner, in unskewed space.
        var t = (i + j) * G2;
        var x0 = x - (i - t);
        var y0 = y - (j - t);

        // Lower or upper triangle of the cell: the middle corner is one step in x or in y.
        int i1, j1;
        if (x0 > y0)
        {
            i1 = 1;
            j1 = 0;
        }
        else
        {
            i1 = 0;
            j1 = 1;
        }

        var x1 = x0 - i1 + G2;
        var y1 = y0 - j1 + G2;
        var x2 = x0 - 1.0f + 2.0f * G2;
        var y2 = y0 - 1.0f + 2.0f * G2;

        var n0 = Corner(Hash(i, j), x0, y0);
        var n1 = Corner(Hash(i + i1, j + j1), x1, y1);
        var n2 = Corner(Hash(i + 1, j + 1), x2, y2);

        // 70 brings the sum of the three contributions to about -1..1.
        return 70.0f * (n0 + n1 + n2);
    }

    private static float Corner(int hash, float x, float y)
    {
        var t = 0.5f - x * x - y * y;
        if (t < 0)
            return 0.0f;
        var g = hash & 7;
        t *= t;
        return t * t * (GradX[g] * x + GradY[g] * y);
    }

    private static int Hash(int i, int j)
    {
        unchecked
        {
            var h = i * 374761393 + j * 668265263;
            h = (h ^ (h >> 13)) * 1274126177;
            return h ^ (h >> 16);
        }
    }
}
