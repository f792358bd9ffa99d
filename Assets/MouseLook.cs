/*
 * Rotates the transform from mouse movement while the cursor is hidden. Mouse Y drives pitch
 * (angles.x) and Mouse X drives yaw (angles.y). Pitch is clamped to ±90, axis pins whichever angle
 * is not driven, and the rotation eases toward the target by Slerp.
 */
using Assets.Scripts.Enums;
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	[SerializeField]
	private Axis axis = Axis.X_AND_Y;

	private float sensitivity = 5f;

	private float minimumY = -90f;

	private float maximumY = 90f;

	private Vector2 angles = Vector2.zero;

	private void Start()
	{
		angles = base.transform.eulerAngles;
		// DeltaAngle maps, for example, 350 to -10, so the ±90 clamp works on a signed pitch.
		angles.x = Mathf.DeltaAngle(0f, angles.x);
	}

	private void Update()
	{
		if (Screen.showCursor)
		{
			return;
		}
		float num = Input.GetAxis("Mouse X");
		float x = 0f - Input.GetAxis("Mouse Y");
		Vector2 vector = new Vector2(x, num);
		angles += vector * sensitivity;
		angles.x = Mathf.Clamp(angles.x, minimumY, maximumY);
		if (axis == Axis.Y)
		{
			angles.x = base.transform.localEulerAngles.x;
		}
		if (axis == Axis.X)
		{
			angles.y = base.transform.localEulerAngles.y;
		}
		Quaternion quaternion = Quaternion.Euler(angles);
		base.transform.localRotation = Quaternion.Slerp(base.transform.localRotation, quaternion, 25f * Time.deltaTime);
	}
}
