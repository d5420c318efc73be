/*
 * On any trigger contact, asks the main camera's object to add 200 coins, spawns coinAnimation and
 * destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class TwoHundredCoins : FiftyCoins {

	public new void OnTriggerEnter (Collider other) {
		Camera.main.SendMessage("TwoHundredCoins");
		Instantiate(coinAnimation, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
