/*
 * Holds one chunk's per-block type, data and light arrays and overwrites single entries by block
 * index; the arrays are stored by reference, not copied, so changes are visible to the caller that
 * supplied them.
 */
using System;

public class ChunkData
{
	private readonly short[] _type;
	private readonly byte[] _data;
	private readonly byte[] _light;

	public ChunkData(short[] type, byte[] data, byte[] light)
	{
		ValidateParams(type, data, light);
		_type = type;
		_data = data;
		_light = light;
	}

	private void ValidateParams(short[] type, byte[] data, byte[] light)
	{
		// Throws unless type has exactly 65536 entries and data and light match it, so every index
		// 0 to 65535 is valid in all three.
		if ((type.Length != 65536 ||
				type.Length != data.Length) ||
				type.Length != light.Length)
		{
			throw new ArgumentException(String.Format("All arrays should be the same size. But specified type {0}, data {1}, light {2}", type.Length, data.Length, light.Length));
		}
	}

	public short[] Type
	{
		get { return _type; }
	}

	public byte[] Data
	{
		get { return _data; }
	}

	public byte[] Light
	{
		get { return _light; }
	}

	public void UpdateBlockType(int blockId, short blockType)
	{
		Type[blockId] = blockType;
	}

	public void UpdateBlockData(int blockId, byte blockData)
	{
		Data[blockId] = blockData;
	}

	public void UpdateBlockLight(int blockId, byte blockLight)
	{
		Light[blockId] = blockLight;
	}
}
