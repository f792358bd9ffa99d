/*
 * An NGUI table that lays its active children out in a grid of cells and places the whole grid
 * against its own origin. Cells are as wide as the widest child of their column and as high as the
 * highest child of their row, with padding on every side; columns = 0 puts every child in one row.
 * Rows follow each other downwards (Down) or upwards (Up) from the origin. pivotPosition says which
 * side of the grid sits on the origin (Left: the grid extends to the right, Right: to the left) and
 * which side of its column each child keeps to. VectivalPivotPosition moves the grid as a pivot
 * does, reckoned from its top: Top leaves it where the rows put it, Bottom lifts it by its height,
 * so Down with Bottom and Up with Top both keep the grid above the origin (the HUD's button column
 * switches between the two pairs).
 */
using System.Collections.Generic;
using UnityEngine;

public class UITablePositioned : UITable
{
    public enum Direction
    {
        Down,
        Up
    }

    public enum PivotPosition
    {
        Left,
        Right
    }

    public enum VerticalPivotPosition
    {
        Top,
        Bottom
    }

    public int columns;
    public Vector2 padding = Vector2.zero;
    public Direction direction = Direction.Down;
    public PivotPosition pivotPosition = PivotPosition.Left;
    public VerticalPivotPosition VectivalPivotPosition = VerticalPivotPosition.Top;

    public override void Reposition()
    {
        List<Transform> items = children;
        if (items.Count == 0)
            return;

        var columnCount = columns > 0 ? columns : items.Count;
        var rowCount = (items.Count + columnCount - 1) / columnCount;

        // Each child's bounds in the table's space, and the size of every column and row.
        var bounds = new Bounds[items.Count];
        var columnWidths = new float[columnCount];
        var rowHeights = new float[rowCount];
        for (int i = 0; i < items.Count; i++)
        {
            var child = items[i];
            var b = NGUIMath.CalculateRelativeWidgetBounds(child);
            var scale = child.localScale;
            var min = new Vector3(b.min.x * scale.x, b.min.y * scale.y, 0f);
            var max = new Vector3(b.max.x * scale.x, b.max.y * scale.y, 0f);
            bounds[i] = new Bounds((min + max) * 0.5f, max - min);

            var column = i % columnCount;
            var row = i / columnCount;
            columnWidths[column] = Mathf.Max(columnWidths[column], bounds[i].size.x);
            rowHeights[row] = Mathf.Max(rowHeights[row], bounds[i].size.y);
        }

        var columnOffsets = new float[columnCount];
        var width = 0f;
        for (int c = 0; c < columnCount; c++)
        {
            columnOffsets[c] = width;
            width += columnWidths[c] + padding.x * 2f;
        }

        var rowOffsets = new float[rowCount];
        var height = 0f;
        for (int r = 0; r < rowCount; r++)
        {
            rowOffsets[r] = height;
            height += rowHeights[r] + padding.y * 2f;
        }

        var shiftX = pivotPosition == PivotPosition.Right ? -width : 0f;
        var shiftY = VectivalPivotPosition == VerticalPivotPosition.Bottom ? height : 0f;

        for (int i = 0; i < items.Count; i++)
        {
            var child = items[i];
            var b = bounds[i];
            var column = i % columnCount;
            var row = i / columnCount;

            var left = shiftX + columnOffsets[column] + padding.x;
            if (pivotPosition == PivotPosition.Right)
                left += columnWidths[column] - b.size.x;

            var position = child.localPosition;
            position.x = left - b.min.x;
            if (direction == Direction.Down)
                position.y = shiftY - rowOffsets[row] - padding.y - b.max.y;
            else
                position.y = shiftY + rowOffsets[row] + padding.y - b.min.y;
            child.localPosition = position;
        }
    }
}
