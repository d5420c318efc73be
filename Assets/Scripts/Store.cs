/*
 * Runs the store screen. On start it labels the remove-bomb and remove-shield items as purchased
 * if their flags are set. Each frame it refreshes the coin and score-booster counts and returns to
 * the main menu on Escape. Item buttons play a sound, punch-scale their Canvas element and start a
 * purchase by product id, skipping one-time items already owned.
 */
using UnityEngine;
using UnityEngine.UI;
using SA.Common.Pattern;
using SA.IOSNative.StoreKit;

public class Store : MonoBehaviour
{

    public Text coinValue, boosterValue;
    DialogSystem dialogBox;
    public AudioClip buttonSound;

    void Start()
    {
        dialogBox = GameObject.Find("DialogSystem").GetComponent<DialogSystem>();
        ChangeToLocalPrice();
    }

    public void ChangeToLocalPrice()
    {
        // Items are found by child index under Canvas (4 for bomb, 5 for shield, and 3 to 8 in the
        // buttons below), so reordering the scene hierarchy changes what these lookups hit.
        Transform Canvas = GameObject.Find("Canvas").transform;

        if (PlayerPrefs.GetInt("IsBombRemoved", 0) == 1)
            Canvas.GetChild(4).GetChild(4).GetChild(0).gameObject.GetComponent<Text>().text = "Purchased";

        if (PlayerPrefs.GetInt("IsShieldRemoved", 0) == 1)
            Canvas.GetChild(5).GetChild(4).GetChild(0).gameObject.GetComponent<Text>().text = "Purchased";
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("Startup");
        }
        coinValue.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalBottles");
        // Shows 3 when no booster count has been saved yet.
        boosterValue.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("RemainingScoreBooster", 3);
    }

    public void StarterPack()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);

        iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(3).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);

        GPaymnetManagerExample.Purchase("starter_pack");

    }

    public void RemoveBomb()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);

        iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(4).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);

        // Only an unowned item starts a purchase; an owned one just shows a toast.
        if (PlayerPrefs.GetInt("IsBombRemoved", 0) == 0)
        {
            GPaymnetManagerExample.Purchase("remove_bomb");

        }
        else
        {
            dialogBox.CreateToast("ALREADY PURCHASED.!");
        }
    }

    public void RemoveShield()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);

        iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(5).GetChild(3).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
        if (PlayerPrefs.GetInt("IsShieldRemoved", 0) == 0)
        {
            GPaymnetManagerExample.Purchase("remove_shield");

        }
        else
        {
            dialogBox.CreateToast("ALREADY PURCHASED.!");
        }
    }

    public void CoinShop()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(6).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);

        Application.LoadLevel("CoinShop");
    }
    public void BoosterShop()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(7).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);

        Application.LoadLevel("BoosterShop");
    }

    public void RestorePurchase()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        iTween.PunchScale(GameObject.Find("Canvas").transform.GetChild(8).gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);

        // Restores earlier purchases through the PaymentManager singleton, not the
        // GPaymnetManagerExample used by the buy buttons.
        Singleton<PaymentManager>.Instance.RestorePurchases();
    }

    public void BackButton()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        Application.LoadLevel("Startup");
    }
}
