/*
 * Drives the block cursor: Show picks the plain cube material or the break material, and for
 * breaking starts a coroutine that steps the texture offset through ten frames spread over the
 * break time. Hide deactivates the cursor and stops that animation.
 */
using System.Collections;
using UnityEngine;

public class CubeCursor : MonoBehaviour
{
    public Material BreakCursorMaterial;

    public Material CubeCursorMaterial;

    private const int SpriteCount = 10;

    /// <summary>
    /// Each frame is one sixteenth of the texture width; only the first ten are used.
    /// </summary>
    private const float SpriteStep = 1.0f / 16;

    private MeshRenderer _meshRenderer;

    private int _x;

    private const string AnimateName = "Animate";

    public bool Enabled
    {
        get
        {
            return gameObject.activeSelf;
        }
        set
        {
            gameObject.SetActive(value);
        }
    }

    private void Awake()
    {
        _meshRenderer = transform.GetComponent<MeshRenderer>();
    }

    private IEnumerator Animate(float time)
    {
        while (true)
        {
            // Post-increment: frame _x is shown, then _x advances, wrapping from 10 back to 0.
            _meshRenderer.material.mainTextureOffset = new Vector2(SpriteStep * _x++, 0);
            if (_x > SpriteCount - 1)
            {
                _x = 0;
            }
            yield return new WaitForSeconds(time);
        }
    }

    public void Hide()
    {
        Enabled = false;
        StopAllCoroutines();
        _x = 0;
    }

    public void Show(bool @break, float breakTime)
    {
        Enabled = true;
        StopAllCoroutines();
        _x = 0;
        if (@break)
        {
            _meshRenderer.material = BreakCursorMaterial;
            // Per-frame delay: a 2 second break gives 0.2 seconds per frame, so one full cycle
            // matches the break time.
            StartCoroutine(AnimateName, breakTime / SpriteCount);
        }
        else
        {
            _meshRenderer.material = CubeCursorMaterial;
        }
    }
}
