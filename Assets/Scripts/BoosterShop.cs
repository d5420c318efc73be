/*
 * Lists score booster offers. Each offer button plays a click, punches the scale of its offer's
 * graphic and starts an in-app purchase by product id. Update shows the stored booster count and
 * sends Escape back to the store.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoosterShop : MonoBehaviour
{
	public Text boosterValue;

	public AudioClip buttonSound;
	
	private void Start()
	{
		this.ChangeToLocalPrice();
	}

	public void ChangeToLocalPrice()
	{
		Transform transform = GameObject.Find("Canvas").transform;
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("Store");
		}
		// A missing key shows 3, the same default the level select screen uses.
		this.boosterValue.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("RemainingScoreBooster", 3);
	}

	public void BagBooster()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		// Offers sit at Canvas children 2 to 6 in button order, and the punched object is each
		// offer's fourth child, so reordering the Canvas hierarchy breaks these paths.
		iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(2).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
		GPaymnetManagerExample.Purchase("bag_booster");
	}

	public void PileBooster()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(3).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
		GPaymnetManagerExample.Purchase("pile_booster");
	}

	public void HeapBooster()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(4).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
		GPaymnetManagerExample.Purchase("heap_booster");
	}

	public void StackBooster()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(5).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
		GPaymnetManagerExample.Purchase("stack_booster");
	}

	public void TowerBooster()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(6).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
		GPaymnetManagerExample.Purchase("tower_booster");
	}

	public void BackButton()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		Application.LoadLevel("Store");
	}
}
