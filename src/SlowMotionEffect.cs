/*
 * Pressing Q toggles slow motion, and OnGUI shows the state as "Slow Mo: True" or "Slow Mo:
 * False". While it is on, every frame sets all AudioSource pitches and Time.timeScale to
 * slowTimeTo and fixedDeltaTime to 0.005. When it is off, pitch 1, timeScale 1 and 0.02 are
 * restored once, because the timeScale test then stops matching.
 */
using System;
using UnityEngine;

[Serializable]
public class SlowMotionEffect : MonoBehaviour
{
	public bool slowMotion;
	public GUISkin guiSkin;
	public float slowTimeTo = 0.5f;
	[HideInInspector]
	public AudioSource[] audios;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Below 0.01 the Q key is ignored and nothing is changed, leaving the near-zero scale in
		// place.
		if (Time.timeScale >= 0.01f)
		{
			if (Input.GetKeyDown(KeyCode.Q))
				this.slowMotion = !this.slowMotion;
			if (this.slowMotion)
			{
				this.audios = UnityEngine.Object.FindObjectsOfType(typeof (AudioSource)) as AudioSource[];
				for (int index = 0; index < this.audios.Length; ++index)
					this.audios[index].pitch = this.slowTimeTo;
				Time.timeScale = this.slowTimeTo;
				Time.fixedDeltaTime = 0.005f;
			}
			else if (!this.slowMotion && Time.timeScale != 1f)
			{
				this.audios = UnityEngine.Object.FindObjectsOfType(typeof (AudioSource)) as AudioSource[];
				for (int index = 0; index < this.audios.Length; ++index)
					this.audios[index].pitch = 1f;
				Time.timeScale = 1f;
				Time.fixedDeltaTime = 0.02f;
			}
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = this.guiSkin;
		Color guiColor = GUI.color;
		guiColor.a = 0.8f;
		GUI.color = guiColor;
		GUI.Box(new Rect(Screen.width - 205, 60f, 200f, 30f), "Slow Mo: " + this.slowMotion);
	}

}
