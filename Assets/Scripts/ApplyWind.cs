/*
 * Pushes its Rigidbody sideways each frame with a force read from PlayerPrefs; Start switches the
 * component off in the three Classic levels.
 */
using UnityEngine;

[System.Serializable]
public class ApplyWind : MonoBehaviour {

	public GameObject enemy;
	private ApplyWind script;

	private float windValue;
	private float windMultiplier;

	public void Start () {
		if (Application.loadedLevelName == "ClassicEasy" || Application.loadedLevelName == "ClassicMedium" || Application.loadedLevelName == "ClassicHard") {
			script = GetComponent<ApplyWind>();
			script.enabled = false;
		}
		enemy = gameObject;
		windMultiplier = PlayerPrefs.GetFloat("WindMultiplier", 5);
		windValue = PlayerPrefs.GetFloat("WindValue");
	}

	public void Update () {
		// The force along x is windValue times WindMultiplier (default 5), applied only while z is
		// above -4; a windValue of 0.4 gives 2.
		if (enemy != null)
		if (enemy.transform.position.z > -4)
			enemy.GetComponent<Rigidbody>().AddForce(windValue * windMultiplier, 0, 0); 
	}
}
