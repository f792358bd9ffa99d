/*
 * Gives each armor model its own copy of a shared material and shifts that copy's main texture
 * offset so the model shows the look of the chosen armor material type.
 */
using UnityEngine;

public class ArmorModel : MonoBehaviour
{
    public Material MaterialPrefab;

    private void Awake()
    {
        // Because this copy belongs to one object, offset changes made in SetMaterial do not reach
        // other renderers that share MaterialPrefab.
        renderer.material = new Material(MaterialPrefab);
    }

    public void SetMaterial(ArmorMaterial.ArmorMaterialType type)
    {
        switch (type)
        {
            case ArmorMaterial.ArmorMaterialType.Leather:
                renderer.material.mainTextureOffset = new Vector2(0f, 0f);
                break;
            case ArmorMaterial.ArmorMaterialType.Iron:
                renderer.material.mainTextureOffset = new Vector2(.5f, 0f);
                break;
            case ArmorMaterial.ArmorMaterialType.Gold:
                renderer.material.mainTextureOffset = new Vector2(0f, .5f);
                break;
            case ArmorMaterial.ArmorMaterialType.Diamond:
                renderer.material.mainTextureOffset = new Vector2(.5f, .5f);
                break;
            default:
                throw new System.ArgumentOutOfRangeException("type");
        }
    }
}
