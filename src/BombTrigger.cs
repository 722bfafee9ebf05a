using UnityEngine;

/// <summary>
/// The bomb of the BOMB mode, found by the "BombGameMode" tag. When the round's time is out the
/// room stops it, and it does nothing more.
/// </summary>
public class BombTrigger : MonoBehaviour
{
	public void StopBomb ()
	{
		enabled = false;
	}
}
