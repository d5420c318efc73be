/*
 * 1. Create a Dialog prefab that has two buttons, title and text component
 * 2. Then attach this script in to Canvas
 * 3. Drag and drop the Dialog prefab into the attached component
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DialogSystem : MonoBehaviour
{
    //! A link to the "Dialog" prefab.
    public GameObject dialog;
    public GameObject toast;
    /// <summary>
    /// Object that receives the button messages. Each CreateDialog call replaces it, so if two
    /// dialogs are open, both send to the latest target.
    /// </summary>
    private GameObject me;

    void Start() {
    }

    public void CreateDialog(
        GameObject target,
        string title,
        string message,
        string rightButtonText,  string rightButtonMethod,
        string leftButtonText, string leftButtonMethod) {
        me = target;

        // The prefab's child order is fixed: child 1 is the title, child 2 the message, and
        // children 3 and 4 are the right and left buttons, each with its label Text as child 0.
        GameObject dialogBox = UnityEngine.Object.Instantiate(dialog, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        // Texts
        dialogBox.transform.GetChild(1).gameObject.GetComponent<Text>().text = title;
        dialogBox.transform.GetChild(2).gameObject.GetComponent<Text>().text = message;

        dialogBox.transform.GetChild(3).GetChild(0).gameObject.GetComponent<Text>().text = rightButtonText;
        dialogBox.transform.GetChild(4).GetChild(0).gameObject.GetComponent<Text>().text = leftButtonText;

        // Add OnClick Events
        Button rightButton = dialogBox.transform.GetChild(3).gameObject.GetComponent<Button>();
        Button leftButton = dialogBox.transform.GetChild(4).gameObject.GetComponent<Button>();

        // Clearing first drops any handlers wired in the prefab, so a click runs only the handler
        // added here.
        rightButton.onClick.RemoveAllListeners();
        rightButton.onClick.AddListener(() => { RightButtonClick();  });

        leftButton.onClick.RemoveAllListeners();
        leftButton.onClick.AddListener(() => { LeftButtonClick(); });

        // Needs a scene object named Canvas. Position and scale are set after parenting so the box
        // sits centred at normal size.
        dialogBox.transform.SetParent(GameObject.Find("Canvas").transform);
        dialogBox.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        dialogBox.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        // The method names are stored under fixed PlayerPrefs keys, so a newer dialog overwrites
        // them for every dialog still open.
        PlayerPrefs.SetString("RightButtonMethod", rightButtonMethod);
        PlayerPrefs.SetString("LeftButtonMethod", leftButtonMethod);

        iTween.ScaleFrom(dialogBox, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.spring));
    }

    /// <summary>
    /// Static, so it can be called from the target's handler. It shrinks one object tagged Dialog
    /// and destroys it when the 0.5 second tween ends.
    /// </summary>
    public static void DismissDialog() {
        GameObject dialog = GameObject.FindGameObjectWithTag("Dialog");

        iTween.ScaleTo(dialog, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f));
        Destroy(dialog, .5f);
    }

    public void RightButtonClick() {
        me.SendMessage("" + PlayerPrefs.GetString("RightButtonMethod"));
    }
    public void LeftButtonClick() {
        me.SendMessage("" + PlayerPrefs.GetString("LeftButtonMethod"));
    }

    public void CreateToast(string message) {
        // Its first child must hold the Text that shows the message.
        GameObject toastBox = UnityEngine.Object.Instantiate(toast, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        toastBox.transform.GetChild(0).gameObject.GetComponent<Text>().text = message;

        toastBox.transform.SetParent(GameObject.Find("Canvas").transform);
        toastBox.GetComponent<RectTransform>().localPosition = new Vector3(0, -450, 0);
        toastBox.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
    }
}
