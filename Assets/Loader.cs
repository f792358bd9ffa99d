/*
 * Spinner that turns its child sprite step by step every 0.1 seconds in an Animate coroutine. The
 * coroutine is started by name when the object becomes active and stopped by name when it is
 * disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loader : MonoBehaviour
{
    private UISprite _texture;
    public int SpriteCount = 12;
    private int _x;

    private bool _animating;

    private void Awake()
    {
        _texture = transform.GetComponentInChildren<UISprite>();
    }

    private const string AnimateName = "Animate";
    private void OnEnable()
    {
        if(Enabled)
            StartCoroutine(AnimateName);
    }

    private void OnDisable()
    {
        StopCoroutine(AnimateName);
    }

    public bool Enabled
    {
        set
        {
            gameObject.SetActive(value);
            if (value)
            {
                if (Enabled)
                    return;

                StartCoroutine(AnimateName);
            }
            else
            {
                StopCoroutine(AnimateName);
            }

        }
        get { return gameObject.activeSelf; }
    }

    IEnumerator Animate()
    {
        // This is integer division, so SpriteCount must be nonzero. A value of 12 gives 30-degree
        // steps: frames at 0, -30 ... -330 degrees, then _x wraps to 0.
        int stepDegree = 360 / SpriteCount;
        while(true)
        {
            _texture.transform.localRotation = Quaternion.Euler(0, 0, -((_x++) * stepDegree));
            if (_x > SpriteCount - 1)
                _x = 0;
            yield return new WaitForSeconds(0.1f);
        }
    }
}
