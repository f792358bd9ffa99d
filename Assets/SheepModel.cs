/*
 * Switches a sheep model's skinned mesh between its imported mesh and a serialized shaved mesh,
 * driven by IsShaved.
 */
using UnityEngine;

public class SheepModel : ImportedModel
{
    private bool _isShaved;
    private SkinnedMeshRenderer _renderer;
    [SerializeField]
    private Mesh ShavedMesh;
    private Mesh _originalMesh;

    public SheepModel() {
    }

    protected override void Awake()
    {
        base.Awake();
        _renderer = RenderersContainer.GetComponentInChildren<SkinnedMeshRenderer>();
        _isShaved = false;
        // The imported mesh is kept here so that clearing IsShaved can restore it.
        _originalMesh = _renderer.sharedMesh;
    }

    public bool IsShaved
    {
        get { return _isShaved; }
        set
        {
            // Setting the property always reassigns the mesh, even when the value is unchanged.
            Mesh mesh = value ? ShavedMesh : _originalMesh;
            _renderer.sharedMesh = mesh;
            _isShaved = value;
        }
    }
}
