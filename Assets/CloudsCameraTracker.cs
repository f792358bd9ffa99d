/*
 * Keeps the cloud layer turned like the player camera and moves it up or down by a twentieth of
 * the camera's height change since Start; for example, a camera that climbs 40 units lifts the
 * clouds 2.
 */
using UnityEngine;

public class CloudsCameraTracker : MonoBehaviour
{
    public Transform PlayerCamera;
    private Transform _selfTransform;

    private Vector3 _basePosition;
    private Vector3 _playerCameraBasePosition;

    void Start()
    {
        _selfTransform = transform;
        _basePosition = transform.position;
        _playerCameraBasePosition = PlayerCamera.position;
    }

    void LateUpdate()
    {
        _selfTransform.rotation = PlayerCamera.rotation;
        _selfTransform.position = new Vector3(_basePosition.x, _basePosition.y + (PlayerCamera.position.y - _playerCameraBasePosition.y) / 20f, _basePosition.z);
    }
}
