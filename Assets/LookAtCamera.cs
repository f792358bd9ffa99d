/*
 * Turns this object toward the main camera ten times a second while enabled, through a coroutine
 * started in OnEnable and stopped in OnDisable; the camera transform is cached once in Awake.
 */
using UnityEngine;
using System.Collections;

public class LookAtCamera : MonoBehaviour 
{
    private Transform _mainCameraTransform;

    private void Awake()
    {
        _mainCameraTransform = Camera.main.transform;
    }

    private void OnEnable()
    {
        StartCoroutine(UpdateRotation());
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    private IEnumerator UpdateRotation()
    {
        while (true)
        {
            gameObject.transform.LookAt(_mainCameraTransform);
            yield return new WaitForSeconds(.1f);
        }
    }
}
