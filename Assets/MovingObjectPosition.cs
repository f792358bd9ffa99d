/*
 * Holds the result of a ray hit: either block coordinates with the face hit and hit point, or an
 * entity whose current position becomes the hit point.
 */
using UnityEngine;

public class MovingObjectPosition
{
	public EnumMovingObjectType TypeOfHit;
	public int BlockX;
	public int BlockY;
	public int BlockZ;
	public int SideHit;
	public int SubHit = -1;
	public Vector3 HitVec;
	public Entity EntityHit;

	public MovingObjectPosition(int blockX, int blockY, int blockZ, int sideHit, Vector3 hitVec)
	{
		TypeOfHit = EnumMovingObjectType.Tile;
		BlockX = blockX;
		BlockY = blockY;
		BlockZ = blockZ;
		SideHit = sideHit;
		HitVec = hitVec;
	}
	
	public MovingObjectPosition(Entity entityHit)
	{
		TypeOfHit = EnumMovingObjectType.Entity;
		EntityHit = entityHit;
		HitVec = EntityHit.Position;
	}
}
