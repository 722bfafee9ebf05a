using UnityEngine;
using System.Collections;

/// <summary>
/// The body PlayerDamage leaves where a player died, with the camera that looks at it. The body of
/// another player loses its camera (clearCamera). For the player of this client it brings him back
/// after respawnTime, as the room's menu spawns players: in the team his TeamName says, which
/// PlayerDamage has already set to the zombies for a human turned zombie (RespawnAfterZombie).
/// </summary>
public class Ragdoll : MonoBehaviour
{
	public GameObject deathCamera;
	public float respawnTime = 3.0f;
	public float bodyTime = 10.0f;

	void Start ()
	{
		Destroy(gameObject, bodyTime);
	}

	void clearCamera ()
	{
		if (deathCamera)
			Destroy(deathCamera);
	}

	void RespawnAfter ()
	{
		StartCoroutine(Respawn());
	}

	void RespawnAfterZombie ()
	{
		PlayerPrefs.SetString("Player1 playerZombie", "Infected");
		StartCoroutine(Respawn());
	}

	IEnumerator Respawn ()
	{
		yield return new WaitForSeconds(respawnTime);
		GameObject.FindWithTag("Network").SendMessage("SpawnPlayer", (string)PhotonNetwork.player.customProperties["TeamName"]);
		Destroy(gameObject);
	}
}
