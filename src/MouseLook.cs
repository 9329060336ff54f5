/*
 * Rotates the object from mouse movement every frame. In MouseXAndY mode, yaw is added to the
 * current local yaw, while pitch builds up in rotationY and is clamped. MouseX mode only yaws and
 * MouseY mode only pitches.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
	public enum RotationAxes
	{
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}

	public RotationAxes axes = RotationAxes.MouseXAndY;

	public float sensitivityX = 15f;

	public float sensitivityY = 15f;

	public float minimumX = -360f;

	public float maximumX = 360f;

	public float minimumY = -60f;

	public float maximumY = 60f;

	/// <summary>
	/// Accumulated pitch in degrees, clamped to minimumY..maximumY; with the defaults, a total
	/// upward drag worth 70 stays at 60.
	/// </summary>
	private float rotationY;

	private void Update()
	{
		if (this.axes == RotationAxes.MouseXAndY)
		{
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * this.sensitivityX;
			this.rotationY += Input.GetAxis("Mouse Y") * this.sensitivityY;
			this.rotationY = Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
			// Pitch is negated because a positive X euler angle tilts the view down in Unity.
			transform.localEulerAngles = new Vector3(-this.rotationY, rotationX, 0f);
		}
		else if (this.axes == RotationAxes.MouseX)
		{
			transform.Rotate(0f, Input.GetAxis("Mouse X") * this.sensitivityX, 0f);
		}
		else
		{
			this.rotationY += Input.GetAxis("Mouse Y") * this.sensitivityY;
			this.rotationY = Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
			transform.localEulerAngles = new Vector3(-this.rotationY, transform.localEulerAngles.y, 0f);
		}
	}

	private void Start()
	{
		// Freezing rotation stops physics from turning the body while this script sets the angles
		// directly.
		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	}
}
