/*
 * Wraps the protocol chunk position, setting its x and z fields on construction and exposing them
 * read-only.
 */
using protocol;

public class ChunkPosition : pChunkPosition
{
	private const int HashCodePParam = 32765;
	private const int HashCodeQParam = 32767;

	public ChunkPosition(int x, int z)
	{
		base.x = x;
		base.z = z;
	}

	public int X
	{
		get { return base.x; }
	}

	public int Z
	{
		get { return base.z; }
	}
}
