/*
 * Lists coin packs. Each pack button plays a click, punches the scale of its pack's graphic and
 * starts an in-app purchase by product id. Update shows the stored coin total and sends Escape
 * back to the store.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinShop : MonoBehaviour
{
	public Text coinValue;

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
		// Reads TotalBottles every frame, so the label follows the stored value whenever it
		// changes.
		this.coinValue.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("TotalBottles");
	}

	public void BagCoin()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		// Packs sit at Canvas children 2 to 6 in button order, and the punched object is each
		// pack's fourth child, so the Canvas order must match these indices.
		iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(2).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
		GPaymnetManagerExample.Purchase("bag_coins");
	}

	public void PileCoin()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(3).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
		GPaymnetManagerExample.Purchase("pile_coins");
	}

	public void HeapCoin()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(4).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
		GPaymnetManagerExample.Purchase("heap_coins");
	}

	public void PyramidCoin()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(5).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
		GPaymnetManagerExample.Purchase("pyramid_coins");
	}

	public void MountainCoin()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(6).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
		GPaymnetManagerExample.Purchase("mountain_coins");
	}

	public void BackButton()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		Application.LoadLevel("Store");
	}
}
