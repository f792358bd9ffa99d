/*
 * Axis-aligned box with six mutable float bounds, used for collision and hit tests. SetBounds,
 * TranslateEntityBB and Offset change the box in place and return it. Copy, AddCoord, Expand,
 * Contract and GetOffsetBoundingBox leave the box untouched and return a box taken from the shared
 * static pool, which is reused once the pool's CleanPool rewinds it. AddCoord builds a swept box,
 * and the Calculate*Offset methods clip a per-axis move against another box. CalculateIntercept
 * finds the nearest face a segment crosses.
 */
using UnityEngine;

public class AABB
{
    /// <summary>
    /// Every pooled method below draws from this one static pool. A returned box is handed out
    /// again after the next CleanPool, so callers must not keep one past that call.
    /// </summary>
    public readonly static AABBPool AABBPool = new AABBPool(300, 2000);

    private AABB(float minX, float minY, float minZ, float maxX, float maxY, float maxZ)
    {
        MinX = minX;
        MinY = minY;
        MinZ = minZ;
        MaxX = maxX;
        MaxY = maxY;
        MaxZ = maxZ;
    }

    /// <summary>
    /// This is the only path that calls the private constructor; the pool uses it to grow, so boxes
    /// made here are never recycled unless the pool adds them.
    /// </summary>
    public static AABB NewBoundingBox(float minX, float minY, float minZ, float maxX, float maxY, float maxZ)
    {
        return new AABB(minX, minY, minZ, maxX, maxY, maxZ);
    }

    /// <summary>
    /// The copy is a pooled box, so it is only valid until the pool is cleaned.
    /// </summary>
    public AABB Copy()
    {
        return AABBPool.GetAABB(MinX, MinY, MinZ, MaxX, MaxY, MaxZ);
    }

    public AABB SetBounds(float minX, float minY, float minZ, float maxX, float maxY, float maxZ)
    {
        MinX = minX;
		MinY = minY;
		MinZ = minZ;
		MaxX = maxX;
		MaxY = maxY;
		MaxZ = maxZ;
        return this;
    }

    public void SetBounds(AABB boundingBox)
    {
        MinX = boundingBox.MinX;
		MinY = boundingBox.MinY;
		MinZ = boundingBox.MinZ;
		MaxX = boundingBox.MaxX;
		MaxY = boundingBox.MaxY;
		MaxZ = boundingBox.MaxZ;
	}

    /// <summary>
    /// Keeps the box's size, centres it on x and z, and puts its bottom at y. Example: a box 0..0.6
    /// wide and 0..1.8 tall, moved to (10, 64, 5), becomes X 9.7..10.3 and Y 64..65.8.
    /// </summary>
    public AABB TranslateEntityBB(float x, float y, float z)
    {
        var halfX = (MaxX - MinX) * 0.5f;
        var height = MaxY - MinY;
        var halfZ = (MaxZ - MinZ) * 0.5f;

        MinX = x - halfX;
        MaxX = x + halfX;
        MinY = y;
        MaxY = y + height;
        MinZ = z - halfZ;
        MaxZ = z + halfZ;
        return this;
    }

    public AABB TranslateEntityBB(Vector3 translatePos)
    {
        return TranslateEntityBB(translatePos.x, translatePos.y, translatePos.z);
    }

    public Vector3 Center
    {
        get
        {
            return new Vector3((MaxX + MinX) * 0.5f, (MaxY + MinY) * 0.5f, (MaxZ + MinZ) * 0.5f);
        }
    }

    public float MinX { get; set; }
    public float MinY { get; set; }
    public float MinZ { get; set; }
    public float MaxX { get; set; }
    public float MaxY { get; set; }
    public float MaxZ { get; set; }

    /// <summary>
    /// Stretches only the side facing the motion. Example: X 0..1 with x = -0.5 gives X -0.5..1. A
    /// zero component leaves that axis as it is. The result is pooled, and this box is unchanged.
    /// </summary>
    public AABB AddCoord(float x, float y, float z){
        var minX = MinX;
        var minY = MinY;
        var minZ = MinZ;
        var maxX = MaxX;
        var maxY = MaxY;
        var maxZ = MaxZ;
        if (x < 0.0f) {
			minX += x;
		}
		if (x > 0.0f) {
			maxX += x;
		}
		if (y < 0.0f) {
			minY += y;
		}
		if (y > 0.0f) {
			maxY += y;
		}
		if (z < 0.0f) {
			minZ += z;
		}
		if (z > 0.0f) {
			maxZ += z;
		}
        return AABBPool.GetAABB(minX, minY, minZ, maxX, maxY, maxZ);
    }

    /// <summary>
    /// Grows both sides of each axis by the given amount; negative amounts shrink it instead.
    /// </summary>
    public AABB Expand(float x, float y, float z)
    {
        var minX = MinX - x;
		var minY = MinY - y;
		var minZ = MinZ - z;
		var maxX = MaxX + x;
		var maxY = MaxY + y;
		var maxZ = MaxZ + z;
        return AABBPool.GetAABB(minX, minY, minZ, maxX, maxY, maxZ);
    }

    /// <summary>
    /// Uses strict comparisons, so boxes that only share a face do not count as intersecting.
    /// </summary>
    public bool IntersectWith(AABB aabb)
    {
        return aabb.MaxX > MinX && aabb.MinX < MaxX ? aabb.MaxY > MinY && aabb.MinY < MaxY ? aabb.MaxZ > MinZ && aabb.MinZ < MaxZ : false : false;
	}

    public float GetAverageEdgeLength()
    {
        var maxX = MaxX - MinX;
		var maxY = MaxY - MinY;
		var maxZ = MaxZ - MinZ;
        return (maxX + maxY + maxZ) / 3.0f;
    }

    public AABB Offset(float x, float y, float z)
    {
        MinX += x;
		MinY += y;
		MinZ += z;
		MaxX += x;
		MaxY += y;
		MaxZ += z;
        return this;
    }

    public AABB Offset(Vector3 offset)
    {
        MinX += offset.x;
		MinY += offset.y;
		MinZ += offset.z;
		MaxX += offset.x;
		MaxY += offset.y;
		MaxZ += offset.z;
        return this;
    }

    public AABB Contract(float x, float y, float z)
    {
        var minX = MinX + x;
		var minY = MinY + y;
		var minZ = MinZ + z;
		var maxX = MaxX - x;
		var maxY = MaxY - y;
		var maxZ = MaxZ - z;
        return AABBPool.GetAABB(minX, minY, minZ, maxX, maxY, maxZ);
    }

    /// <summary>
    /// Uses strict bounds, so a point lying exactly on a face is outside; the IsVecIn* helpers
    /// below are inclusive instead.
    /// </summary>
    public bool IsVec3Inside(Vector3 vec) {
        return vec.x > MinX && vec.x < MaxX ? vec.y > MinY && vec.y < MaxY ? vec.z > MinZ && vec.z < MaxZ : false : false;
	}

    public AABB GetOffsetBoundingBox(float x, float y, float z) {
        return AABBPool.GetAABB(MinX + x, MinY + y, MinZ + z, MaxX + x, MaxY + y, MaxZ + z);
    }

    /// <summary>
    /// Only clips when boundingBox overlaps this box on Y and Z; otherwise the offset is returned
    /// unchanged. Example: MinX = 5, boundingBox.MaxX = 4.7 and offset 0.5 gives a gap of 0.3, so
    /// the move becomes 0.3. A negative offset is clipped the same way against MaxX.
    /// </summary>
    public float CalculateXOffset(AABB boundingBox, float offset)
    {
        if (boundingBox.MaxY > MinY && boundingBox.MinY < MaxY && boundingBox.MaxZ > MinZ && boundingBox.MinZ < MaxZ) {
			double gap;
			if (offset > 0.0 && boundingBox.MaxX <= MinX) {
				gap = MinX - boundingBox.MaxX;
				if (gap < offset) {
					offset = (float)gap;
				}
			}
			if (offset < 0.0 && boundingBox.MinX >= MaxX) {
				gap = MaxX - boundingBox.MinX;
				if (gap > offset) {
					offset = (float)gap;
				}
			}
			return offset;
		}
		return offset;
    }

    public float CalculateYOffset(AABB boundingBox, float offset) {
		if (boundingBox.MaxX > MinX && boundingBox.MinX < MaxX && boundingBox.MaxZ > MinZ && boundingBox.MinZ < MaxZ)
		{
			double gap;
			if (offset > 0.0 && boundingBox.MaxY <= MinY)
			{
				gap = MinY - boundingBox.MaxY;
				if (gap < offset)
				{
					offset = (float)gap;
				}
			}
			if (offset < 0.0 && boundingBox.MinY >= MaxY)
			{
				gap = MaxY - boundingBox.MinY;
				if (gap > offset)
				{
					offset = (float)gap;
				}
			}
		}
		// This cap runs whether or not the boxes overlap on X and Z. Example: MaxY = 65,
		// boundingBox.MinY = 64.4 and offset 1 give overlap = 0.6, so the offset becomes 0.6.
		var overlap = MaxY - boundingBox.MinY;
		if (overlap > 0 && offset > overlap)
		{
			offset = overlap;
		}
		return offset;
	}

    /// <summary>
    /// Same clipping as the X version, with X and Y as the overlap axes; there is no extra cap.
    /// </summary>
    public float CalculateZOffset(AABB boundingBox, float offset) {
		if (boundingBox.MaxX > MinX && boundingBox.MinX < MaxX && boundingBox.MaxY > MinY && boundingBox.MinY < MaxY)
		{
			double gap;
			if (offset > 0.0 && boundingBox.MaxZ <= MinZ)
			{
				gap = MinZ - boundingBox.MaxZ;
				if (gap < offset)
				{
					offset = (float)gap;
				}
			}
			if (offset < 0.0 && boundingBox.MinZ >= MaxZ)
			{
				gap = MaxZ - boundingBox.MinZ;
				if (gap > offset)
				{
					offset = (float)gap;
				}
			}
		}
		return offset;
	}

    public bool IntersectWithRay(Ray ray)
    {
        var entry = 0.0;
        var exit = 0.0;
        var entryY = 0.0;
        var exitY = 0.0;
        var entryZ = 0.0;
        var exitZ = 0.0;
        if (ray.direction.x > 0) {
			entry = (MinX - ray.origin.x) / ray.direction.x;
			exit = (MaxX - ray.origin.x) / ray.direction.x;
		}
		else {
			entry = (MaxX - ray.origin.x) / ray.direction.x;
			exit = (MinX - ray.origin.x) / ray.direction.x;
		}
		if (ray.direction.y > 0) {
			entryY = (MinY - ray.origin.y) / ray.direction.y;
			exitY = (MaxY - ray.origin.y) / ray.direction.y;
		}
		else {
			entryY = (MaxY - ray.origin.y) / ray.direction.y;
			exitY = (MinY - ray.origin.y) / ray.direction.y;
		}
		// Each axis gives an entry and exit parameter. The test fails when the X and Y intervals
		// do not overlap; otherwise they are narrowed to their overlap and then compared with the
		// Z interval.
		if (entry > exitY || entryY > exit) {
			return false;
		}
		if (entryY > entry) {
			entry = entryY;
		}
		if (exitY < exit) {
			exit = exitY;
		}
		if (ray.direction.z > 0) {
			entryZ = (MinZ - ray.origin.z) / ray.direction.z;
			exitZ = (MaxZ - ray.origin.z) / ray.direction.z;
		}
		else {
			entryZ = (MaxZ - ray.origin.z) / ray.direction.z;
			exitZ = (MinZ - ray.origin.z) / ray.direction.z;
		}
		return !(entry > exitZ || entryZ > exit);
    }

    public Vector3 Size
    {
        get {
            return new Vector3(MaxX - MinX, MaxY - MinY, MaxZ - MinZ);
        }
    }

    /// <summary>
    /// Each of the six face planes gives a candidate point, and candidates outside that face's
    /// rectangle are dropped. Of the ones left, the candidate nearest to pos by squared distance
    /// wins. The result is null when no face is crossed.
    /// </summary>
    public MovingObjectPosition CalculateIntercept(Vector3 pos, Vector3 nextPos)
    {
        var minXHit = pos.GetIntermediateWithXValue(nextPos, MinX);
		var maxXHit = pos.GetIntermediateWithXValue(nextPos, MaxX);
		var minYHit = pos.GetIntermediateWithYValue(nextPos, MinY);
		var maxYHit = pos.GetIntermediateWithYValue(nextPos, MaxY);
		var minZHit = pos.GetIntermediateWithZValue(nextPos, MinZ);
		var maxZHit = pos.GetIntermediateWithZValue(nextPos, MaxZ);
		if (!IsVecInYZ(minXHit)) {
			minXHit = null;
		}
		if (!IsVecInYZ(maxXHit)) {
			maxXHit = null;
		}
		if (!IsVecInXZ(minYHit)) {
			minYHit = null;
		}
		if (!IsVecInXZ(maxYHit)) {
			maxYHit = null;
		}
		if (!IsVecInXY(minZHit)) {
			minZHit = null;
		}
		if (!IsVecInXY(maxZHit)) {
			maxZHit = null;
		}
		Vector3? nearest = null;
		if (minXHit.HasValue && (!nearest.HasValue || pos.SquareDistanceTo(minXHit.Value) < pos.SquareDistanceTo(nearest.Value))) {
			nearest = minXHit;
		}
		if (maxXHit.HasValue && (!nearest.HasValue || pos.SquareDistanceTo(maxXHit.Value) < pos.SquareDistanceTo(nearest.Value))) {
			nearest = maxXHit;
		}
		if (minYHit.HasValue && (!nearest.HasValue || pos.SquareDistanceTo(minYHit.Value) < pos.SquareDistanceTo(nearest.Value))) {
			nearest = minYHit;
		}
		if (maxYHit.HasValue && (!nearest.HasValue || pos.SquareDistanceTo(maxYHit.Value) < pos.SquareDistanceTo(nearest.Value))) {
			nearest = maxYHit;
		}
		if (minZHit.HasValue && (!nearest.HasValue || pos.SquareDistanceTo(minZHit.Value) < pos.SquareDistanceTo(nearest.Value))) {
			nearest = minZHit;
		}
		if (maxZHit.HasValue && (!nearest.HasValue || pos.SquareDistanceTo(maxZHit.Value) < pos.SquareDistanceTo(nearest.Value))) {
			nearest = maxZHit;
		}
		if (!nearest.HasValue) {
			return null;
		}
		// Face codes are min X 4, max X 5, min Y 0, max Y 1, min Z 2, max Z 3. The checks compare
		// values in this order, so a point that two candidates share, such as an edge hit, gets
		// the later code.
		var face = -1;
		if (nearest == minXHit) {
			face = 4;
		}
		if (nearest == maxXHit) {
			face = 5;
		}
		if (nearest == minYHit) {
			face = 0;
		}
		if (nearest == maxYHit) {
			face = 1;
		}
		if (nearest == minZHit) {
			face = 2;
		}
		if (nearest == maxZHit) {
			face = 3;
		}
		return new MovingObjectPosition(0, 0, 0, face, nearest.Value);
    }

    /// <summary>
    /// A null candidate is rejected. The bounds are inclusive, so a point on an edge of the face
    /// still counts.
    /// </summary>
    bool IsVecInYZ(Vector3? vec) {
		return vec != null && vec.Value.y >= MinY && vec.Value.y <= MaxY && vec.Value.z >= MinZ && vec.Value.z <= MaxZ;
	}

	bool IsVecInXZ(Vector3? vec){
		return vec != null && vec.Value.x >= MinX && vec.Value.x <= MaxX && vec.Value.z >= MinZ && vec.Value.z <= MaxZ;
	}

	bool IsVecInXY(Vector3? vec) {
		return vec != null && vec.Value.x >= MinX && vec.Value.x <= MaxX && vec.Value.y >= MinY && vec.Value.y <= MaxY;
	}

    public override string ToString() {
        return $"box[{MinX}, {MinY}, {MinZ} -> {MaxX}, {MaxY}, {MaxZ}]";
	}
}
