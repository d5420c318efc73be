/*
 * Fades a toast panel and its label out together, then destroys the toast two seconds after it
 * starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToastScript : MonoBehaviour
{
    Image img;
    Text txt;

    void Start() {
        img = this.gameObject.GetComponent<Image>();
        txt = this.transform.GetChild(0).gameObject.GetComponent<Text>();
        Invoke("DestroyMe", 2);
    }

    void FixedUpdate() {
        float a = img.color.a;
        a -= 0.01f;

        // Resets the panel to black and the text to white, keeping only the falling alpha.
        img.color = new Color(0, 0, 0, a);
        txt.color = new Color(1, 1, 1, a);
    }

    void DestroyMe() {
        Destroy(this.gameObject);
    }
}
