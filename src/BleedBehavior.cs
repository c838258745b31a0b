using UnityEngine;

/// <summary>
/// Covers the player's camera view with blood as strong as BloodAmount.
/// </summary>
public class BleedBehavior : MonoBehaviour
{
	public static float BloodAmount;
	private Texture bloodTexture;

	void Start ()
	{
		// Static, so it would keep the last level's blood after a restart
		BloodAmount = 0;
		bloodTexture = Resources.Load("BloodOverlay") as Texture;
	}

	void OnGUI ()
	{
		if (BloodAmount > 0)
		{
			GUI.color = new Color(1f, 1f, 1f, BloodAmount);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bloodTexture);
			GUI.color = Color.white;
		}
	}
}
