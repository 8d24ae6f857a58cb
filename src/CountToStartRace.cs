using UnityEngine;

/// <summary>
/// Keeps the cars' blocks active and shows the count until TimeToStart reaches zero.
/// </summary>
public class CountToStartRace : MonoBehaviour {

    /// <summary>
    /// Seconds, counted down with Time.deltaTime.
    /// </summary>
    public float TimeToStart = 3;


    //Clock blocks
    public GameObject Car_1_Block;
    public GameObject Car_2_Block;
    public GameObject Car_3_Block;
    public GameObject Car_4_Block;
    public GameObject Car_5_Block;

    //Screen sizes
    public float w;
    public float s;
    public float a;
    public float d;


    public bool ShowTimer = false; //While this bool is true, count will draw on screen
    public GUIStyle CountStime;


    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

        //While count is > 0
        if (TimeToStart > 0)
        {
            //Count
            TimeToStart -= Time.deltaTime;

            //ShowSount
            ShowTimer = true;

            //Activate clock blocks
            Car_1_Block.SetActive(true);
            Car_2_Block.SetActive(true);
            Car_3_Block.SetActive(true);
            Car_4_Block.SetActive(true);
            Car_5_Block.SetActive(true);
        }


        //If count <= 0
        if (TimeToStart <= 0)
        {
            //Disable count from screen
            ShowTimer = false;

            //Disable clock blocks
            Car_1_Block.SetActive(false);
            Car_2_Block.SetActive(false);
            Car_3_Block.SetActive(false);
            Car_4_Block.SetActive(false);
            Car_5_Block.SetActive(false);
        }
    }


    void OnGUI()
    {
        //If you need to show timer - show it xD:
        if (ShowTimer)
        {
            //Draw timer on the screen
            GUI.Box(new Rect(Screen.width / 2.70f, Screen.height / 2.40f, Screen.width / 4, Screen.height / 6), "" + Mathf.Round(TimeToStart), CountStime);
        }
    }
}
