/*
 * Logs a fixed message when the mouse is pressed and when it is released over this object.
 */
using UnityEngine;

public class MouseButton : MonoBehaviour
{
	void OnMouseDown()
	{
		Debug.Log ("Mouse 1");
	}
	void OnMouseUp()
	{
		Debug.Log ("Mouse 2");
	}
}
