/*
 * Breaks the bottle the first time the player clone touches it within half a unit of its x: adds
 * to the saved score, tells the main camera and shows score and praise text. An off-centre touch
 * only plays a hit sound and a tilt animation.
 */
using UnityEngine;

[System.Serializable]
public class BottleColider : MonoBehaviour {

	public int myPosition;
	public bool isBroken;
	public AudioClip BreakSound;
	public AudioClip HitSound;
	public TextMesh scorePop;
	public TextMesh yesPop;
	public TextMesh bravoPop;
	public TextMesh awesomePop;
	public TextMesh perfectPop;
	public TextMesh coolPop;
	public TextMesh nicePop;
	public Transform yesPos;
	public Transform bravoPos;
	public Transform awesomePos;
	public Transform perfectPos;
	public Transform coolPos;
	public Transform nicePos;

	private int randomPosition;

	public void Start () {
		isBroken = false;
	}

	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.name == "Player(Clone)" && isBroken == false)
			if (other.transform.position.x >= transform.position.x - 0.5 && other.transform.position.x <= transform.position.x + 0.5) {
			isBroken = true;
			GetComponent<AudioSource>().PlayOneShot(BreakSound);
			other.GetComponent<Player>().isHit = true;
			Camera.main.SendMessage("GotHit",myPosition);
			// IncrementScore defaults to 1. The text is set on the template before it is cloned,
			// so the copy shows the amount; a Score of 10 becomes 11.
			var incrementScore = PlayerPrefs.GetInt("IncrementScore", 1);
			scorePop.text = incrementScore.ToString();
			var newScore = PlayerPrefs.GetInt("Score") + incrementScore;
			Instantiate(scorePop, transform.position, Quaternion.identity);
			PlayerPrefs.SetInt("Score",newScore);
			
			// The integer range gives 1 to 7, and 7 takes the last branch, which shows perfectPop
			// at nicePos.
			randomPosition = Random.Range(1,8);
			if (randomPosition == 1)
				Instantiate(yesPop,yesPos.position,Quaternion.identity);
			if (randomPosition == 2)
				Instantiate(bravoPop,bravoPos.position,Quaternion.identity);
			if (randomPosition == 3)
				Instantiate(awesomePop,awesomePos.position,Quaternion.identity);
			if (randomPosition == 4)
				Instantiate(perfectPop,perfectPos.position,Quaternion.identity);
			if (randomPosition == 5)
				Instantiate(coolPop,coolPos.position,Quaternion.identity);
			if (randomPosition == 6)
				Instantiate(nicePop,nicePos.position,Quaternion.identity);
			if (randomPosition > 6 && randomPosition < 8)
				Instantiate(perfectPop,nicePos.position,Quaternion.identity);
		} else {
			// Reaching this test means the player is right of the band, which plays LeftAnimate; a
			// player left of the band plays RightAnimate.
			if (other.transform.position.x >= transform.position.x - 0.5) {
				GetComponent<AudioSource>().PlayOneShot(HitSound);
				GetComponent<Animation>().Play("LeftAnimate");
			} else {
				GetComponent<AudioSource>().PlayOneShot(HitSound);
				GetComponent<Animation>().Play("RightAnimate");
			}
		}
	}

}
