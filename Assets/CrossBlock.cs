/*
 * Base for non-cube, transparent plants that CrossBuilder draws as crossed quads, with one atlas
 * texture for every face, direction and metadata value. SetFaces takes that texture from the first
 * two coordinates, and both the preview and the held-tool mesh reuse it.
 */
using UnityEngine;

/// <summary>
/// Tall Grass's representative block.
/// (i.e. Tall Grass, Shrub, Orchids, Daisies, Mushrooms)
/// </summary>
public abstract class CrossBlock : Block
{
	private Rect _face;

	protected CrossBlock(
		byte id,
		BlockMaterial material
	)
		: base(id, material)
	{
		IsCube = false;
		Transparent = true;
	}

	public override Rect GetPreviewFace( CubeFace face, byte metaData = 0 )
	{
        return GetFace(face, CardinalDirections.North, metaData);
	}

	public override void SetFaces( params byte[] tc )
	{
		SetFace( ConvertCoords( Atlas, tc[ 0 ], tc[ 1 ] ) );
	}

	/// <summary>
	/// A crossed plant has no facing, so any rotation value reads as North.
	/// </summary>
	public override CardinalDirections GetDirection( int direction )
	{
		return CardinalDirections.North;
	}

	public void SetFace( Rect face )
	{
		_face = face;
	}

	public override Rect GetFace( CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
	{
		return _face;
	}

	public override bool Build(Vector3i localPos, Vector3i worldPos, Map map, MeshData mesh, bool onlyLight, BlockData blockData, global::Block block, CubeFace? onlyFace = null)
	{
		return CrossBuilder.BuildCross(localPos, worldPos, map, mesh, onlyLight, blockData);
	}

	public override MeshData BuildTool(byte metaData = 0)
	{
		return CrossBuilder.BuildCrossTool(this, metaData);
	}

	/// <summary>
	/// Dropped items are drawn at 0.4 scale on each axis.
	/// </summary>
	public override Vector3 DroppabelItemScale()
	{
        return new Vector3(.4f, .4f, .4f);
	}
}
