/*
 * Tracks whether a Player-tagged collider is inside this trigger and shows a centred prompt while
 * it is. Pressing F inside moves the player to teleportPoint, activates weaps, marks mm finished,
 * turns fog off and destroys this object. Pressing H at any time plays a clip on this object's
 * AudioSource.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerActivate : MonoBehaviour
{
	public GUISkin guiStyle;
	public GameObject weaps;
	public GameObject SoundTest;
	public Transform teleportPoint;
	public GameProgress mm;
	public AudioClip Epic_Guitar_Solo;
	private bool inside;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
			inside = true;
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
			inside = false;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.H))
		{
			audio.PlayOneShot(Epic_Guitar_Solo);
			audio.Play();
		}
		if (inside && Input.GetKeyDown(KeyCode.F))
		{
			GameObject.FindWithTag("Player").transform.position = teleportPoint.position;
			GameObject.FindWithTag("Player").transform.rotation = teleportPoint.rotation;
			// Cleared before Destroy, which only takes effect at the end of the frame, so OnGUI
			// stops drawing the prompt at once.
			inside = false;
			weaps.SetActive(true);
			mm.finishedGame = true;
			RenderSettings.fog = false;
			Destroy(gameObject);
		}
	}

	public virtual void OnGUI()
	{
		if (!inside)
			return;
		GUI.skin = guiStyle;
		Color guiColor = GUI.color;
		guiColor.a = 0.9f;
		GUI.color = guiColor;
		GUI.depth = -10;
		string str = "Press ´F´ for MORE GUNS!        ";
		// The width allows about 9 pixels per character and is centred horizontally; the box is 50
		// pixels tall and centred vertically.
		Rect rect = new Rect(Screen.width / 2 - str.Length * 9 / 2, Screen.height / 2 - 25, str.Length * 9, 50f);
		GUI.Box(rect, str);
	}

}
