/*
 * A directional block. Its vertices come from the bounds that GetCenterOffset and GetSize give for
 * metadata 0, and its mesh is built by CubicBlockBuilder.BuildAsymmetricCube with the passed block
 * cast to this type. DirectionToRotation maps a facing to a Y rotation.
 */
using UnityEngine;

public class AsymmetricBlock : DirectionalBlock
{
    public AsymmetricBlock(byte id, BlockMaterial material)
        : base(id, material)
	{}

	protected override Vector3[][] InitVertices()
	{
		BlockData bd = new BlockData(this, 0);
		return CubicBlockBuilder.Bounds2Vertices(new Bounds(GetCenterOffset(bd), GetSize(bd)));
	}

	public override bool Build(Vector3i localPos, Vector3i worldPos, Map map, MeshData mesh, bool onlyLight, BlockData blockData, Block block, CubeFace? onlyFace = null)
	{
		return CubicBlockBuilder.BuildAsymmetricCube(localPos, worldPos, map, mesh, onlyLight, blockData, (AsymmetricBlock)block, onlyFace);
	}

    public virtual Quaternion DirectionToRotation(CardinalDirections direction)
	{
        switch (direction)
        {
            case CardinalDirections.East: return Quaternion.Euler(0, 90, 0);
            case CardinalDirections.West: return Quaternion.Euler(0, -90, 0);
            case CardinalDirections.South: return Quaternion.Euler(0, 180, 0);
            // North and any unlisted value get no rotation, while South turns 180 degrees.
            default: return Quaternion.Euler(0, 0, 0);
        }
	}
}
