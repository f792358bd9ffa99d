/*
 * The scene's set of materials that entities pick from at random, such as the wolf skins. The
 * single instance registers itself on Awake.
 */
using System;
using UnityEngine;

public class MaterialsLibrary : MonoBehaviour
{
    public Material[] Wolf;

    public static MaterialsLibrary Instance { get; private set; }

    private void Awake()
    {
        if (Instance != null)
        {
            throw new InvalidOperationException("Duplicate MaterialsLibrary");
        }
        Instance = this;
    }

    private void OnDestroy()
    {
        Instance = null;
    }
}
