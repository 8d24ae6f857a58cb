/*
 * Respawns the selected car at the waypoint nearest to it when the on-screen R button is pressed.
 * Start picks the car from the stored "TakenCar" number and collects the tagged waypoints. Each
 * Update finds the closest waypoint, and a Restart flag set by OnGUI is consumed by the next
 * Update.
 */
using UnityEngine;

public class ButtonR : MonoBehaviour {

    public GameObject Object90;

    public GameObject Car_1;
    public GameObject Car_2;
    public GameObject Car_3;
    public GameObject Car_4;
    public GameObject Car_5;
    public GameObject SomeEnemy;
    public GameObject ActiveCar;

    public float w;
    public float s;
    public float a;
    public float d;

    public GUIStyle ButtonRStyle;

    public GameObject[] WayPoints;

    public float DistToWayPoint;
    public GameObject TakedWayPoint;

    public bool Restart;

    // Use this for initialization
    void Start() {
        WayPoints = GameObject.FindGameObjectsWithTag("WayPoint");
        // Needs at least one tagged waypoint; it seeds the nearest-waypoint search.
        TakedWayPoint = WayPoints[0];

        // If the stored number is unset or outside 1–5, ActiveCar keeps its Inspector value.
        if (PlayerPrefs.GetInt("TakenCar") == 1) {
            ActiveCar = Car_1;
        }
        if (PlayerPrefs.GetInt("TakenCar") == 2) {
            ActiveCar = Car_2;
        }
        if (PlayerPrefs.GetInt("TakenCar") == 3) {
            ActiveCar = Car_3;
        }
        if (PlayerPrefs.GetInt("TakenCar") == 4) {
            ActiveCar = Car_4;
        }
        if (PlayerPrefs.GetInt("TakenCar") == 5) {
            ActiveCar = Car_5;
        }

    }

    // Update is called once per frame
    void Update() {
        //Find the closest way point
        DistToWayPoint = Vector3.Distance(TakedWayPoint.transform.position, ActiveCar.transform.position);

        for (int i = 0; i < WayPoints.Length; i++)
        {
            // Strict less-than means a tie keeps the waypoint found first.
            if (Vector3.Distance(ActiveCar.transform.position, WayPoints[i].transform.position) < DistToWayPoint)
            {
                TakedWayPoint = WayPoints[i];
                DistToWayPoint = Vector3.Distance(ActiveCar.transform.position, WayPoints[i].transform.position);
            }
        }

        if (Restart)
        {
            // Height comes from this object's y plus 5, not from the waypoint.
            ActiveCar.transform.position = new Vector3(TakedWayPoint.transform.position.x, this.transform.position.y + 5, TakedWayPoint.transform.position.z);
            ActiveCar.transform.LookAt(SomeEnemy.transform.position);
            // Clearing the flag makes each click respawn once.
            Restart = false;
        }
    }

    void OnGUI()
    {
        //Restart Car
        if (GUI.Button(new Rect(Screen.width / 1.25f, Screen.height / 100, Screen.width / 4, Screen.height / 6), "R", ButtonRStyle)) {
            Restart = true;
        }
    }
}
