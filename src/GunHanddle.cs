using UnityEngine;
using System.Reflection;

/// <summary>
/// Shoots along the player's camera and zooms it.
/// </summary>
public class GunHanddle : MonoBehaviour
{
	public float zoomView = 40f;
	public float minZoomView = 10f;
	public float maxZoomView = 40f;
	private float normalView;
	private bool isZoom;
	private Camera playerCamera;

	void Start ()
	{
		playerCamera = GetComponentInChildren<Camera>();
		normalView = playerCamera.fieldOfView;
	}

	public void Shoot ()
	{
		RaycastHit hit;
		if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit))
		{
			// Every animal script, whatever its type, has a public is_bullet_hit; it sits on the
			// hit collider's object or on one of its parents.
			foreach (MonoBehaviour script in hit.collider.GetComponentsInParent<MonoBehaviour>())
			{
				FieldInfo bulletHit = script.GetType().GetField("is_bullet_hit");
				if (bulletHit != null)
				{
					bulletHit.SetValue(script, true);
					return;
				}
			}
		}
		AppLevelData.Missed++;
	}

	public void Zoom ()
	{
		isZoom = !isZoom;
		if (isZoom)
		{
			playerCamera.fieldOfView = zoomView;
		}
		else
		{
			playerCamera.fieldOfView = normalView;
		}
	}

	// Called every frame while the slider shows: 1 narrows the view, -1 widens it
	public void ZoomAdjust (int step)
	{
		zoomView = Mathf.Clamp(zoomView - step, minZoomView, maxZoomView);
		playerCamera.fieldOfView = zoomView;
	}
}
