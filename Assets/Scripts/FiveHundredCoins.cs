/*
 * Coin pickup that drifts left in a looping x band and removes itself after 2 to 7 seconds; when
 * touched it sends FiveHundredCoins to the main camera, spawns an animation and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class FiveHundredCoins : MonoBehaviour {

	private float life;
	private float BirthTime;
	public GameObject coinAnimation;

	public void Start () {
		life = Random.Range(2, 8);
		BirthTime = Time.time;
	}

	public void Update () {
		// A coin starting right of 8.5821 never moves; the others step 0.02 left per frame and
		// jump back to 8.5821 once x drops below 2.7058.
		if (gameObject.transform.position.x <= 8.582100f) {
			var position = gameObject.transform.position;
			position.x -= 0.020000f;
			gameObject.transform.position = position;
		}
		if (gameObject.transform.position.x < 2.705800f) {
			gameObject.transform.position = new Vector3(8.582100f, gameObject.transform.position.y, gameObject.transform.position.z);
		}
		if (Time.time - BirthTime > life)
			Destroy(gameObject);
	}

	public void OnTriggerEnter (Collider other) {
		Camera.main.SendMessage("FiveHundredCoins");
		Instantiate(coinAnimation, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
