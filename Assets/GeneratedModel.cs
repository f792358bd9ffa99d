/*
 * A model whose mesh is built at run time, such as a dropped or thrown item. Light is baked into
 * the mesh's vertex colours: BaseLighting keeps the colours the mesh was built with, and each
 * light level scales them by LightComputer's coefficient for it, so the shared atlas materials
 * stay untouched.
 */
using UnityEngine;

public class GeneratedModel : ModelBase
{
    public MeshFilter MeshFilter { get; set; }

    public Color32[] BaseLighting { get; set; }

    public Vector3 Scale
    {
        set { transform.localScale = value; }
    }

    private void Awake()
    {
        MeshFilter = GetComponentInChildren<MeshFilter>();
    }

    public virtual void SetMesh(Mesh mesh, params Material[] materials)
    {
        MeshFilter.GetComponent<Renderer>().sharedMaterials = materials;
        MeshFilter.sharedMesh = mesh;
        BaseLighting = mesh.colors32;
        SetLightForcibly(CurrentLight);
    }

    public override void SetLight(byte lightLevel)
    {
        if (CurrentLight == lightLevel) return;
        SetLightForcibly(lightLevel);
    }

    /// <summary>
    /// Recolours the mesh for the light level even when the level is unchanged, as after a new mesh.
    /// </summary>
    public void SetLightForcibly(byte lightLevel)
    {
        CurrentLight = lightLevel;
        var coefficient = LightComputer.LightCoef[lightLevel];
        var colors = new Color32[BaseLighting.Length];
        for (var i = 0; i < colors.Length; i++)
        {
            var baseColor = BaseLighting[i];
            colors[i] = new Color32((byte)(baseColor.r * coefficient), (byte)(baseColor.g * coefficient),
                (byte)(baseColor.b * coefficient), baseColor.a);
        }
        MeshFilter.sharedMesh.colors32 = colors;
    }
}
