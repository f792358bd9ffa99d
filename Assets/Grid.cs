/*
 * Stores values in a fixed-size 2D array addressed by world x and z, offset by the current minimum
 * corner. Get and Set subtract MinX and MinZ and index the array as [z, x]. Resize slides this
 * window to new bounds of the same size: it shifts kept values in place and clears cells that come
 * into view. Max bounds are inclusive throughout.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using Assets.Scripts.Tools;
using UnityEngine;

public class Grid<T> : IEnumerable<T>
{
    private readonly T[,] _grid;

    /// <summary>
    /// Scratch list reused by each Resize; SafeGetVector2IList clears it before filling it.
    /// </summary>
    private List<Vector2i> _resultList;

    public Grid(Vector2i min, Vector2i max)
    {
        _resultList = new List<Vector2i>();
        MinX = min.X;
        MinZ = min.Z;
        MaxX = max.X;
        MaxZ = max.Z;
        // Rows are z and columns are x, matching the [z - MinZ, x - MinX] indexing.
        _grid = new T[Bounds.Size.Z, Bounds.Size.X];
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _grid.GetEnumerator();
    }

    public Bounds2i Bounds
    {
        get
        {
            return new Bounds2i(new Vector2i(MinX, MinZ), new Vector2i(MaxX, MaxZ));
        }
    }

    public void Set(T obj, Vector2i pos)
    {
        Set(obj, pos.X, pos.Z);
    }

    /// <summary>
    /// There is no range check here: an outside position throws IndexOutOfRangeException from the
    /// array, and IsCorrectIndex is the check.
    /// </summary>
    public void Set(T obj, int x, int z)
    {
        _grid[z - MinZ, x - MinX] = obj;
    }

    public T Get(Vector2i pos)
    {
        return Get(pos.X, pos.Z);
    }

    public T Get(int x, int z)
    {
        return _grid[z - MinZ, x - MinX];
    }

    public bool IsCorrectIndex(Vector2i pos)
    {
        return IsCorrectIndex(pos.X, pos.Z);
    }

    /// <summary>
    /// Min and Max are both inclusive. For example, bounds 0..3 accept x = 3 and reject x = 4.
    /// </summary>
    public bool IsCorrectIndex(int x, int z)
    {
        if (x < MinX || z < MinZ)
        {
            return false;
        }
        if (x > MaxX || z > MaxZ)
        {
            return false;
        }
        return true;
    }

    public int MinX
    {
        get;
        private set;
    }

    public int MinZ
    {
        get;
        private set;
    }

    public int MaxX
    {
        get;
        private set;
    }

    public int MaxZ
    {
        get;
        private set;
    }

    /// <summary>
    /// Yields local indices, not world coordinates, in the same order as SafeGetVector2IList. Each
    /// axis runs downward where the shift is negative and upward otherwise.
    /// </summary>
    public IEnumerable<Vector2i> SafeEnumerator(Vector2i deltaShift)
    {
        if (deltaShift.X >= 0)
        {
            if (deltaShift.Z >= 0)
                for (int x = 0; x <= MaxX - MinX; x++)
                for (int z = 0; z <= MaxZ - MinZ; z++)
                    yield return new Vector2i(x, z);
            else
                for (int x = 0; x <= MaxX - MinX; x++)
                    for (int z = MaxZ - MinZ; z >= 0; z--)
                        yield return new Vector2i(x, z);
        }
        else
        {
            if (deltaShift.Z >= 0)
                for (int x = MaxX - MinX; x >= 0; x--)
                    for (int z = 0; z <= MaxZ - MinZ; z++)
                        yield return new Vector2i(x, z);
            else
                for (int x = MaxX - MinX; x >= 0; x--)
                    for (int z = MaxZ - MinZ; z >= 0; z--)
                        yield return new Vector2i(x, z);
        }
    }
    public void SafeGetVector2IList(Vector2i deltaShift, ref List<Vector2i> resultList)
    {
        resultList.Clear();
        if (deltaShift.X >= 0)
        {
            if (deltaShift.Z >= 0)
                for (int x = 0; x <= MaxX - MinX; x++)
                    for (int z = 0; z <= MaxZ - MinZ; z++)
                        resultList.Add(new Vector2i(x, z));
            else
                for (int x = 0; x <= MaxX - MinX; x++)
                    for (int z = MaxZ - MinZ; z >= 0; z--)
                        resultList.Add(new Vector2i(x, z));
        }
        else
        {
            if (deltaShift.Z >= 0)
                for (int x = MaxX - MinX; x >= 0; x--)
                    for (int z = 0; z <= MaxZ - MinZ; z++)
                        resultList.Add(new Vector2i(x, z));
            else
                for (int x = MaxX - MinX; x >= 0; x--)
                    for (int z = MaxZ - MinZ; z >= 0; z--)
                        resultList.Add(new Vector2i(x, z));
        }
    }

    public void Clear()
    {
        for (int x = 0; x <= MaxX - MinX; x++)
        for (int z = 0; z <= MaxZ - MinZ; z++)
            _grid[z, x] = default(T);
    }

    public void Resize(Bounds2i newBounds)
    {
        if (Bounds.Size != newBounds.Size)
        {
            throw new NotSupportedException("Free change of grid size unsupported for now");
        }

        var oldBounds = Bounds;
        // A cell at local index pos takes the value that sat at pos + deltaShift.
        Vector2i deltaShift = newBounds.Min - oldBounds.Min;

        // Traversal follows the shift, so each source cell is read before it is overwritten. For
        // example, x bounds 0..3 moved to 1..4 give delta 1: local x 0..2 take old 1..3 in turn,
        // and local 3 (world 4) lies outside the old range and is cleared.
        SafeGetVector2IList(deltaShift, ref _resultList);

        foreach(var pos in _resultList)
        {
            if (oldBounds.Contains(pos + newBounds.Min))
                _grid[pos.Z, pos.X] = _grid[pos.Z + deltaShift.Z, pos.X + deltaShift.X];
            else
                _grid[pos.Z, pos.X] = default(T);
        }

        // The bounds change only after the data has moved, and all four change together under a
        // lock on the grid.
        lock (this)
        {
            MinX = newBounds.Min.X;
            MinZ = newBounds.Min.Z;
            MaxX = newBounds.Max.X;
            MaxZ = newBounds.Max.Z;
        }
    }

    /// <summary>
    /// Returns the live array, so writes through it change the grid. Indices are [z, x] from the
    /// minimum corner.
    /// </summary>
    public T[,] GridArray { get { return _grid;  } }

    /// <summary>
    /// Enumerates in row order: z outer, x inner.
    /// </summary>
    public IEnumerator<T> GetEnumerator()
    {
        return _grid.Cast<T>().GetEnumerator();
    }
}
