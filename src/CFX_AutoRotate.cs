using UnityEngine;

// Rotate object along an axis with a speed
public class CFX_AutoRotate : MonoBehaviour
{
	public Vector3 rotation;
	public Space space = Space.Self;

	void Update () 
	{
		// Scaling by deltaTime makes rotation degrees per second, independent of frame rate.
		transform.Rotate(rotation * Time.deltaTime,space);
	}
}
