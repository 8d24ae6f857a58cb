using UnityEngine;

/// <summary>
/// Mirrors lap and place from FinishScript every frame; the defaults 5 and 1 show only until the
/// first Update.
/// </summary>
public class CarInterface : MonoBehaviour {

    public Finish FinishScript;

    public float MyDistToFinish;

    public int CurrentPosition = 5; //Position (place in the race) of current car
    public int CurrentCircle = 1;  //Current lap
 
    public float w;
    public float s;
    public float a;
    public float d;

    public GUIStyle Style;

    public string CurrentPositionText = "ПОЗИЦІЯ";
    public string CurrentCircleText = "КРУГ";

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

        //Check current lap
        CurrentCircle = FinishScript.CircleOfCar_1;

        //Check current position
        CurrentPosition = FinishScript.CurrentNamOfCar;
    }

    void OnGUI()
    {
        //Position and lap at the top left (the R button is at the top right)
        GUI.Box(new Rect(Screen.width / 100, Screen.height / 100, Screen.width / 4, Screen.height / 9), CurrentPositionText + ": " + CurrentPosition, Style);
        GUI.Box(new Rect(Screen.width / 100, Screen.height / 8, Screen.width / 4, Screen.height / 9), CurrentCircleText + ": " + CurrentCircle, Style);
    }
}
