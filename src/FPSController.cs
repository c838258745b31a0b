using UnityEngine;

/// <summary>
/// Turns the player and tilts its child camera, jumps, and sways the view unless the breath is
/// held.
/// </summary>
public class FPSController : MonoBehaviour
{
	public float aimSensitivity = 0.1f;
	public float minPitch = -60f;
	public float maxPitch = 60f;
	public float jumpSpeed = 5f;
	public float gravity = 10f;
	public float swayAmount = 0.5f;
	private Transform playerCamera;
	private float pitch;
	private int breath;
	private bool isJumping;
	private float groundY;
	private float verticalSpeed;

	void Start ()
	{
		playerCamera = GetComponentInChildren<Camera>().transform;
	}

	void Update ()
	{
		if (isJumping)
		{
			verticalSpeed -= gravity * Time.deltaTime;
			transform.position += Vector3.up * verticalSpeed * Time.deltaTime;
			if (transform.position.y <= groundY)
			{
				transform.position = new Vector3(transform.position.x, groundY, transform.position.z);
				isJumping = false;
			}
		}
		// Sways only while breath is 1
		float sway = swayAmount * breath;
		playerCamera.localEulerAngles = new Vector3(pitch + Mathf.Sin(Time.time) * sway, Mathf.Sin(Time.time * 0.5f) * sway, 0);
	}

	// x turns the player, y tilts the camera (a drag down looks down)
	public void Aim (Vector2 axes)
	{
		transform.Rotate(0, axes.x * aimSensitivity, 0);
		pitch = Mathf.Clamp(pitch + axes.y * aimSensitivity, minPitch, maxPitch);
	}

	public void Jump (bool jump)
	{
		if (jump && !isJumping)
		{
			groundY = transform.position.y;
			verticalSpeed = jumpSpeed;
			isJumping = true;
		}
	}

	// 1 lets the view sway, 0 holds it steady
	public void Holdbreath (int value)
	{
		breath = value;
	}
}
