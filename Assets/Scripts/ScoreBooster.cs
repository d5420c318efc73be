/*
 * On any trigger contact, asks the main camera's object to add a score booster, spawns
 * coinAnimation and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class ScoreBooster : FiftyCoins {

	public new void OnTriggerEnter (Collider other) {
		Camera.main.SendMessage("ScoreBooster");
		Instantiate(coinAnimation, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
