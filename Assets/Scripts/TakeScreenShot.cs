/*
 * Survives scene loads and, on Space release, saves a PNG screenshot named by scene and screen
 * size.
 */
using UnityEngine;

public class TakeScreenShot : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Space))
        {
            Application.CaptureScreenshot("" + Application.loadedLevelName + " " + Screen.width + " x " + Screen.height + ".png");
        }
    }
}
