using UnityEngine;

/// <summary>
/// Структура, содержащая информацию об атласе.
/// </summary>
public class Atlas : ScriptableObject
{
	/// <summary>
	/// Материал, по которому строится этот атлас. 
	/// </summary>
	public Material Material;

	/// <summary>
	/// Содержит ли информацию про прозрачность.
	/// </summary>
	public bool Alpha = false;

	/// <summary>
	/// Ширина атласа в тайлах.
	/// </summary>
	public int Width = 1;

	/// <summary>
	/// Высота атласа в тайлах.
	/// </summary>
	public int Height = 1;

	public void SetMaterial(Material material)
	{
		Material = material;
	}

	public Material GetMaterial()
	{
		return Material;
	}

	public void SetWidth(int width)
	{
		Width = width;
	}

	public int GetWidth()
	{
		return Width;
	}

	public void SetHeight(int height)
	{
		Height = height;
	}

	public int GetHeight()
	{
		return Height;
	}

	public void SetAlpha(bool alpha)
	{
		Alpha = alpha;
	}

	public bool IsAlpha()
	{
		return Alpha;
	}

	public float GetTileSizeX()
	{
		return 1f/Width;
	}

	public float GetTileSizeY()
	{
		return 1f / Height;
	}
}
