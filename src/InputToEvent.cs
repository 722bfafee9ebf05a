using UnityEngine;

/// <summary>
/// Finds the GameObject the mouse points at (through the main camera) and sends it OnClick
/// when the left mouse button goes down on it.
/// </summary>
public class InputToEvent : MonoBehaviour
{
	public static GameObject goPointedAt;
	public static Vector3 inputHitPos;

	void Update ()
	{
		RaycastHit hit;
		if (Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			goPointedAt = hit.collider.gameObject;
			inputHitPos = hit.point;
		}
		else
		{
			goPointedAt = null;
		}

		if (Input.GetMouseButtonDown(0) && goPointedAt != null)
		{
			goPointedAt.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}
}
