/*
 * Each frame reads the BloomEffect preference and turns on the ColorCorrectionCurves and FastBloom
 * components here only when it is "Enabled"; any other value turns both off.
 */
using UnityEngine;

public class BloomEffectActive : MonoBehaviour {
private string BloomEffect;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		BloomEffect = PlayerPrefs.GetString("BloomEffect");
		if (BloomEffect == "Enabled"){
			GetComponent<ColorCorrectionCurves> ().enabled = true;
			GetComponent<FastBloom> ().enabled = true;
		} else {
			GetComponent<ColorCorrectionCurves> ().enabled = false;
			GetComponent<FastBloom> ().enabled = false;
		}
	}
}
