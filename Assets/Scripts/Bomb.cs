/*
 * Bomb that removes itself after a random life, and when touched signals the main camera, spawns
 * an explosion and destroys the object that touched it; in the two hard levels it also drifts.
 */
using UnityEngine;

[System.Serializable]
public class Bomb : MonoBehaviour {

	private float life;
	private float BirthTime;
	public GameObject bombAnimation;
	public AudioClip exploisionSound;

	public void Start () {
		// Integer Random.Range excludes the upper bound, so life is a whole number from 2 to 7
		// seconds.
		life = Random.Range(2, 8);
		BirthTime = Time.time;
	}

	public void Update () {
		if (Application.loadedLevelName == "ClassicHard" || Application.loadedLevelName == "WindHard") {
			// Only a bomb at or left of 8.5821 moves, 0.02 per frame; once below 2.7058 it jumps
			// back to 8.5821, so x keeps looping in that span.
			if (gameObject.transform.position.x <= 8.582100f) {
				var position = gameObject.transform.position;
				position.x -= 0.020000f;
				gameObject.transform.position = position;
			}
			if (gameObject.transform.position.x < 2.705800f) {
				gameObject.transform.position = new Vector3(8.582100f, gameObject.transform.position.y, gameObject.transform.position.z);
			}
		}
		if (Time.time - BirthTime > life)
			Destroy(gameObject);
	}

	public void OnTriggerEnter (Collider other) {
		Camera.main.SendMessage("BombHit");
		Instantiate(bombAnimation, transform.position, Quaternion.identity);
		GetComponent<AudioSource>().PlayOneShot(exploisionSound);
		Destroy(other.gameObject);
	}
}
