/*
 * Abstract non-cube, transparent block that draws every face with one texture taken from atlas
 * cell tc[0], tc[1], and always reports the North direction.
 */
using UnityEngine;

public abstract class GridBlock : Block
{
    private Rect _face;

    protected GridBlock(byte id, BlockMaterial material) : base(id, material)
    {
        IsCube = false;
        Transparent = true;
    }

    public override Rect GetPreviewFace(CubeFace face, byte metaData = 0)
    {
        return GetFace(0);
    }

    public override void SetFaces(params byte[] tc)
    {
        SetFace(ConvertCoords(Atlas, tc[0], tc[1], 1, 1));
    }

    public override CardinalDirections GetDirection(int direction)
    {
        return CardinalDirections.North;
    }

    public void SetFace(Rect face)
    {
        _face = face;
    }

    /// <summary>
    /// Virtual so subclasses can pick a texture by metadata; here the argument is ignored.
    /// </summary>
    public virtual Rect GetFace(int metaData)
    {
        return _face;
    }
}
