using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the "Network" object: PlayerDamage tells it the name of the player this client has just
/// killed (AddKillNotification), and it shows the kill notices for a few seconds.
/// </summary>
public class WhoKilledWho : MonoBehaviour
{
	public float noticeTime = 5.0f;
	public GUISkin guiSkin;

	private List<string> notices = new List<string>();
	private List<float> noticeEnds = new List<float>();

	void AddKillNotification (string victim)
	{
		notices.Add(PhotonNetwork.player.name + " killed " + victim);
		noticeEnds.Add(Time.time + noticeTime);
	}

	void Update ()
	{
		while (noticeEnds.Count > 0 && noticeEnds[0] < Time.time)
		{
			noticeEnds.RemoveAt(0);
			notices.RemoveAt(0);
		}
	}

	void OnGUI ()
	{
		GUI.skin = guiSkin;
		GUILayout.BeginArea(new Rect(Screen.width - 310, 10, 300, 200));
		for (int i = 0; i < notices.Count; i++)
			GUILayout.Box(notices[i], GUILayout.Width(300), GUILayout.Height(25));
		GUILayout.EndArea();
	}
}
