/*
 * A* search over the map's blocks for a walking entity. A node is the block that holds the
 * walker's feet; the walker fills (int)(Width + 1) blocks across and (int)(Height + 1) blocks up
 * from there, toward +x, +y and +z. From a node it steps to the four horizontal neighbours: on the
 * same level, one block up when the neighbour is blocked and there is headroom to jump, or down a
 * drop of at most MaxFallDistance blocks. A cell is blocked by obstacles, unloaded chunks and lava,
 * by closed doors unless closed wooden doors may be passed, by open doors unless open doors may be
 * passed, and by water when the walker avoids it. The search stays within the given range of the
 * start. When the target cannot be reached, the path leads to the searched node nearest to it;
 * there is no path when that node is the start.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathFinder
{
    private const int MaxFallDistance = 3;

    private readonly Map _map;
    private readonly bool _canPassOpenDoors;
    private readonly bool _canPassClosedWoodenDoors;
    private readonly bool _avoidsWater;
    private readonly bool _canSwim;

    private readonly Dictionary<Vector3i, Node> _nodes = new Dictionary<Vector3i, Node>();
    private readonly List<OpenEntry> _openHeap = new List<OpenEntry>();

    private int _sizeXZ;
    private int _sizeY;

    private enum CellState
    {
        Passable,
        Blocked,
        Water,
        Lava
    }

    private class Node
    {
        public Vector3i Position;
        public Node Previous;
        public float Cost;
        public float Estimate;
        public bool IsClosed;
    }

    /// <summary>
    /// A node in the open set with the total (cost so far plus estimate) it had when it was added.
    /// </summary>
    private struct OpenEntry
    {
        public Node Node;
        public float Total;
    }

    public PathFinder(Map map, bool canPassOpenDoors, bool canPassClosedWoodenDoors, bool avoidsWater, bool canSwim)
    {
        _map = map;
        _canPassOpenDoors = canPassOpenDoors;
        _canPassClosedWoodenDoors = canPassClosedWoodenDoors;
        _avoidsWater = avoidsWater;
        _canSwim = canSwim;
    }

    public PathEntity CreateEntityPathTo(Entity entity, Entity target, float range)
    {
        var targetPosition = Vector3i.Unity2MapPosition(target.Position);
        return CreateEntityPathTo(entity, targetPosition.x, targetPosition.y, targetPosition.z, range);
    }

    public PathEntity CreateEntityPathTo(Entity entity, int x, int y, int z, float range)
    {
        _sizeXZ = (int)(entity.Width + 1f);
        _sizeY = (int)(entity.Height + 1f);

        var start = Vector3i.Unity2MapPosition(entity.Position);
        // A swimmer starts from the water's surface, not from where its feet hang.
        if (_canSwim && entity.IsInWater)
        {
            while (IsWaterBlock(_map.GetBlockData(start)))
            {
                start.y++;
            }
        }

        return FindPath(start, new Vector3i(x, y, z), range);
    }

    private PathEntity FindPath(Vector3i start, Vector3i target, float range)
    {
        _nodes.Clear();
        _openHeap.Clear();

        var rangeSqr = range * range;
        var startNode = GetNode(start);
        startNode.Cost = 0f;
        startNode.Estimate = Distance(start, target);
        Push(startNode);

        var nearest = startNode;
        while (_openHeap.Count > 0)
        {
            var current = Pop();
            if (current.IsClosed)
                continue;
            current.IsClosed = true;

            if (current.Position == target)
            {
                nearest = current;
                break;
            }

            if (current.Estimate < nearest.Estimate)
                nearest = current;

            var canJump = GetState(current.Position.x, current.Position.y + 1, current.Position.z) == CellState.Passable;
            for (var i = 0; i < 4; i++)
            {
                var direction = Vector3i.Directions[i];
                Vector3i next;
                if (!TryGetSafePosition(current.Position.x + direction.x, current.Position.y, current.Position.z + direction.z, canJump, out next))
                    continue;
                if (Vector3i.DistanceSquared(next, start) > rangeSqr)
                    continue;

                var node = GetNode(next);
                if (node.IsClosed)
                    continue;

                var cost = current.Cost + Distance(current.Position, next);
                if (node.Previous != null && cost >= node.Cost)
                    continue;

                node.Previous = current;
                node.Cost = cost;
                node.Estimate = Distance(next, target);
                Push(node);
            }
        }

        if (nearest == startNode && start != target)
            return null;

        return CreatePath(nearest);
    }

    /// <summary>
    /// Where the walker ends up stepping into the column at (x, z) from height y: the same height,
    /// one block higher after a jump, or lower after a drop. False when the column cannot be
    /// entered or the drop is too deep or ends in lava.
    /// </summary>
    private bool TryGetSafePosition(int x, int y, int z, bool canJump, out Vector3i position)
    {
        position = new Vector3i(x, y, z);

        var state = GetState(x, y, z);
        if (state == CellState.Blocked && canJump)
        {
            var above = GetState(x, y + 1, z);
            if (above != CellState.Blocked)
            {
                position.y = y + 1;
                state = above;
            }
        }

        if (state == CellState.Water)
            return true;
        if (state != CellState.Passable)
            return false;

        var fall = 0;
        while (position.y > 0)
        {
            var below = GetState(x, position.y - 1, z);
            if (below == CellState.Lava)
                return false;
            if (below != CellState.Passable)
                break;
            if (++fall > MaxFallDistance)
                return false;
            position.y--;
        }
        return true;
    }

    /// <summary>
    /// What the walker meets when its feet are in the block at (x, y, z).
    /// </summary>
    private CellState GetState(int x, int y, int z)
    {
        var isWater = false;
        for (var i = 0; i < _sizeXZ; i++)
        for (var j = 0; j < _sizeY; j++)
        for (var k = 0; k < _sizeXZ; k++)
        {
            var blockData = _map.GetBlockData(x + i, y + j, z + k);
            if (blockData.IsStub)
                return CellState.Blocked;

            var block = blockData.Block;
            if (block == null)
                continue;

            if (block is DoorBlock)
            {
                var isOpen = (blockData.Data & 4) != 0;
                var canPass = isOpen
                    ? _canPassOpenDoors
                    : _canPassClosedWoodenDoors && block.Material == BlockMaterial.WoodDoor;
                if (canPass)
                    continue;
                return CellState.Blocked;
            }

            if (block.Material == BlockMaterial.Lava)
                return CellState.Lava;

            if (block.Material == BlockMaterial.Water)
            {
                if (_avoidsWater)
                    return CellState.Blocked;
                isWater = true;
                continue;
            }

            if (blockData.IsObstacle)
                return CellState.Blocked;
        }
        return isWater ? CellState.Water : CellState.Passable;
    }

    private static bool IsWaterBlock(BlockData blockData)
    {
        var block = blockData.Block;
        return block != null && block.Material == BlockMaterial.Water;
    }

    private static float Distance(Vector3i a, Vector3i b)
    {
        return Mathf.Sqrt(Vector3i.DistanceSquared(a, b));
    }

    private Node GetNode(Vector3i position)
    {
        Node node;
        if (!_nodes.TryGetValue(position, out node))
        {
            node = new Node { Position = position };
            _nodes.Add(position, node);
        }
        return node;
    }

    private static PathEntity CreatePath(Node end)
    {
        var points = new List<PathPoint>();
        for (var node = end; node != null; node = node.Previous)
        {
            points.Add(new PathPoint(node.Position.x, node.Position.y, node.Position.z));
        }
        points.Reverse();
        return new PathEntity(points.ToArray());
    }

    #region Open set

    // A binary min-heap on the total. A node whose cost drops is added again with its new total;
    // the older entry is skipped when it comes out after the node was closed.

    private void Push(Node node)
    {
        _openHeap.Add(new OpenEntry { Node = node, Total = node.Cost + node.Estimate });
        var index = _openHeap.Count - 1;
        while (index > 0)
        {
            var parent = (index - 1) / 2;
            if (_openHeap[parent].Total <= _openHeap[index].Total)
                break;
            Swap(index, parent);
            index = parent;
        }
    }

    private Node Pop()
    {
        var top = _openHeap[0].Node;
        var last = _openHeap.Count - 1;
        _openHeap[0] = _openHeap[last];
        _openHeap.RemoveAt(last);

        var index = 0;
        while (true)
        {
            var left = index * 2 + 1;
            if (left >= _openHeap.Count)
                break;
            var smallest = left;
            var right = left + 1;
            if (right < _openHeap.Count && _openHeap[right].Total < _openHeap[left].Total)
                smallest = right;
            if (_openHeap[index].Total <= _openHeap[smallest].Total)
                break;
            Swap(index, smallest);
            index = smallest;
        }
        return top;
    }

    private void Swap(int a, int b)
    {
        var entry = _openHeap[a];
        _openHeap[a] = _openHeap[b];
        _openHeap[b] = entry;
    }

    #endregion
}
