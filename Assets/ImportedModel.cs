/*
 * A model made in a modelling tool and animated by its own clips, such as a mob's body. Its
 * renderers sit under RenderersContainer; on Awake the model takes its animation and the first
 * renderer's own material as the skin, which the light level then tints.
 */
using UnityEngine;

public class ImportedModel : ModelBase
{
    [SerializeField]
    protected Transform RenderersContainer;

    protected virtual void Awake()
    {
        Animation = GetComponentInChildren<Animation>();
        Skin = RenderersContainer.GetComponentInChildren<Renderer>().material;
    }
}
