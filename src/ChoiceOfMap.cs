using UnityEngine;

/// <summary>
/// Window goes 0 to 1 through the map button, 1 to 2 on a map pick, and 1 back to 0 through the
/// back button.
/// </summary>
public class ChoiceOfMap : MonoBehaviour {

    //Menu script
    public Menu MenuScript;

    //Medium resolution
    public float w;
    public float s;
    public float a;
    public float d;

    //Styles
    public GUIStyle Button;
    public GUIStyle Map_1;
    public GUIStyle Map_2;
    public GUIStyle Map_3;
    public GUIStyle LoadingStyle;

    public string ChoiseMapName;
    public string BackName;

    //Now window is 0(menu), 1(map choice), 2(loading before race)
    public int Window = 0;

    //GameObject thet is rotating on every map window
    public GameObject RotPlane;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        //Rotating when map window is open
        if (Window == 1)
        {
            // Turns at 10 degrees per second about its own up axis, whatever the frame rate.
            RotPlane.transform.Rotate(Vector3.up * 10 * Time.deltaTime);
        }

    }

    void OnGUI()
    {
        //Loading window
        if (Window == 2)
        {

            // Drawn first and full screen, so it sits under any later controls.
            GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty, LoadingStyle);

            //Disable menu
            MenuScript.enabled = false;
        }


        //On choice map button
        if (MenuScript.Window == 1 & MenuScript.enabled)
        {
            // Shown only while the menu is enabled on its window 1; disabling the menu here hides
            // this button from the next frame on.
            if (GUI.Button(new Rect(Screen.width / 1.51f, Screen.height / 1.29f, Screen.width / 3, Screen.height / 9), ChoiseMapName, Button))
            {
                MenuScript.enabled = false;
                Window = 1;
            }
        }

        //Window for choice map
        if (Window == 1)
        {
            //Map_1
            if (GUI.Button(new Rect(Screen.width / 25, Screen.height / 4, Screen.width / 4, Screen.height / 2.5f), string.Empty, Map_1))
            {
                // Set before loading so the loading box is drawn; the level numbers are scene
                // build indices.
                Window = 2;

                //Load level
                Application.LoadLevel(1);
            }

            //Map_2
            if (GUI.Button(new Rect(Screen.width / 2.70f, Screen.height / 4, Screen.width / 4, Screen.height / 2.5f), string.Empty, Map_2))
            {
                Window = 2;

                //Load level
                Application.LoadLevel(2);
            }

            //Map_3
            if (GUI.Button(new Rect(Screen.width / 1.41f, Screen.height / 4, Screen.width / 4, Screen.height / 2.5f), string.Empty, Map_3))
            {
                Window = 2;

                //Load level
                Application.LoadLevel(3);
            }

            //On back button
            if (GUI.Button(new Rect(Screen.width / 25, Screen.height / 1.29f, Screen.width / 4, Screen.height / 9), BackName, Button))
            {
                // Re-enables the menu so its own buttons and this map button come back.
                MenuScript.enabled = true;
                Window = 0;
            }
        }
    }
}
