using UnityEngine;

/// <summary>
/// Keeps whether the player has finished the level; TriggerActivate sets it at the teleport.
/// </summary>
public class GameProgress : MonoBehaviour
{
	public bool finishedGame;
}
