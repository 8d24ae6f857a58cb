/*
 * Tracks five cars around a finish point at this object's position, counts their laps, decides win
 * or loss and draws the end screen with a money reward. Each Update picks the player's car from
 * the "TakenCar" preference, ticks per-car cooldown timers, measures each car's distance to the
 * line and updates laps, end flags and the player's place. OnGUI reads GameWin and GameOver,
 * freezes time and, on a button press, adds the reward to "SavedCountOfMoney" and loads a scene.
 */
using UnityEngine;

public class Finish : MonoBehaviour {

	//Опишем вин и лузу
	public bool GameOver;
	public bool GameWin;

	//Вибор карт для действий , для разделения заданий
	public int CurrentMap = 1;
	public int CurrentCircleJustNow = 1;

	//Сами карты с тачками
	public GameObject CarsOfSpawn_1;
	public GameObject CarsOfSpawn_2;
	public GameObject CarsOfSpawn_3;
	public GameObject CarsOfSpawn_4;
	public GameObject CarsOfSpawn_5;
	/// <summary>
	/// Car_1 is reassigned every Update from the "TakenCar" preference; Car_2 to Car_5 are the
	/// other racers.
	/// </summary>
	public GameObject Car_1;
	public GameObject Car_2;
	public GameObject Car_3;
	public GameObject Car_4;
	public GameObject Car_5;

	//Расстояния до каждой карты с машиной , для дадьнейших действий
	public float DistForCar_1;
	public float DistForCar_2;
	public float DistForCar_3;
	public float DistForCar_4;
	public float DistForCar_5;

	//Каждая карта: текущий круг , дальше , таймер , номер карты для конечного финиша
	public int CircleOfCar_1;
	public int CircleOfCar_2;
	public int CircleOfCar_3;
	public int CircleOfCar_4;
	public int CircleOfCar_5;
	/// <summary>
	/// The player's current place, from 1 to 5, recomputed every frame.
	/// </summary>
	public int CurrentNamOfCar;
	/// <summary>
	/// Only car 1's timer is preset, to 10 seconds in Start, so its start near the line is not
	/// counted; the others start at 0 and can score a lap at once.
	/// </summary>
	public float timerWiteForNexCircleOfCar_1;
	public float timerWiteForNexCircleOfCar_2;
	public float timerWiteForNexCircleOfCar_3;
	public float timerWiteForNexCircleOfCar_4;
	public float timerWiteForNexCircleOfCar_5;

	//Кнопки ПКМ ЛКМ
	public float w;
	public float s;
	public float a;
	public float d;

	//Опишем GUIStyle
	public GUIStyle Button;
	public GUIStyle Text;
	public GUIStyle BlackRound;

	//Опишем текст на вин-лузу
	public string LoseName = "НАЖАЛЬ, ВИ ПРОГРАЛИ ЦЮ ГОНКУ";
	public string WinName = "УРА-А-А! ВИ ПЕРЕМОЖЕЦЬ!";
	public string GoodName = "ДОБРЕ";
	public string RestartName  = "ПЕРЕГРАТИ";
	public string YouCapital = "ВАШ ВИГРАШ: ";

	//1 уровень: Сколько денег мы получим
	public int IfGameOver = 150;
	public int IfGameWin = 1500;


    private void Start()
    {
		// Restores normal time, because either end screen sets timeScale to 0.
		Time.timeScale = 1;
		timerWiteForNexCircleOfCar_1 =10f;
    }



    private void Update()
    {
		//Реализуем момент спавна тачек игроком и компом
		if (PlayerPrefs.GetInt("TakenCar") == 1)
		{
			Car_1 = CarsOfSpawn_1;
		}
		if (PlayerPrefs.GetInt("TakenCar") == 2)
		{
			Car_1 = CarsOfSpawn_2;
		}
		if (PlayerPrefs.GetInt("TakenCar") == 3)
		{
			Car_1 = CarsOfSpawn_3;
		}
		if (PlayerPrefs.GetInt("TakenCar") == 4)
		{
			Car_1 = CarsOfSpawn_4;
		}
		if (PlayerPrefs.GetInt("TakenCar") == 5)
		{
			Car_1 = CarsOfSpawn_5;
		}

		//Реализуем таймер для каждой карты в отдельности
		if (timerWiteForNexCircleOfCar_1 > 0)
		{
			timerWiteForNexCircleOfCar_1 -= Time.deltaTime;
		}
		if (timerWiteForNexCircleOfCar_2 > 0)
		{
			timerWiteForNexCircleOfCar_2 -= Time.deltaTime;
		}
		if (timerWiteForNexCircleOfCar_3 > 0)
		{
			timerWiteForNexCircleOfCar_3 -= Time.deltaTime;
		}
		if (timerWiteForNexCircleOfCar_4 > 0)
		{
			timerWiteForNexCircleOfCar_4 -= Time.deltaTime;
		}
		if (timerWiteForNexCircleOfCar_5 > 0)
		{
			timerWiteForNexCircleOfCar_5 -= Time.deltaTime;
		}

		//Берём расстояния в каждой карты в определёнок месте
		DistForCar_1 = Vector3.Distance(Car_1.transform.position, transform.position);
		DistForCar_2 = Vector3.Distance (Car_2.transform.position ,transform.position );
		DistForCar_3 = Vector3.Distance (Car_3.transform.position ,transform.position);
		DistForCar_4 = Vector3.Distance (Car_4.transform.position ,transform.position);
		DistForCar_5 = Vector3.Distance (Car_5.transform.position ,transform.position);

		// Lap and end checks run only while at least one car is within 10 units.
		if (DistForCar_1 <=10f || DistForCar_2 <=10f || DistForCar_3 <=10f || DistForCar_4 <=10f || DistForCar_5 <=10f)
		{
			if (DistForCar_1 <=10f )
            {
				// A lap counts only once the car's timer has run out; each lap then blocks the line
				// for five seconds, so one pass is not counted twice or taken as the finish.
				if (CircleOfCar_1 < 1 && timerWiteForNexCircleOfCar_1 <= 0)
				{
					CircleOfCar_1 +=1;
					timerWiteForNexCircleOfCar_1 = 5f;
				}
				else if (CircleOfCar_1 == 1 && timerWiteForNexCircleOfCar_1 <= 0)
				{
					// Only the player's car can win; cars 2 to 5 set GameOver instead, and both
					// flags can become true in the same frame.
					GameWin = true;
				}
            }
			if (DistForCar_2 <=10f)
            {
				if (CircleOfCar_2 < 1 && timerWiteForNexCircleOfCar_2 <= 0)
				{
					CircleOfCar_2 +=1;
					timerWiteForNexCircleOfCar_2 = 5f;
				}
				else if (CircleOfCar_2 == 1 && timerWiteForNexCircleOfCar_2 <= 0)
				{
					GameOver = true;
				}
            }
			if (DistForCar_3 <= 10f)
			{
				if (CircleOfCar_3 < 1 && timerWiteForNexCircleOfCar_3 <= 0)
				{
					CircleOfCar_3 +=1;
					timerWiteForNexCircleOfCar_3 = 5f;
				}
				else if (CircleOfCar_3 == 1 && timerWiteForNexCircleOfCar_3 <= 0)
				{
					GameOver = true;
				}
            }
			if (DistForCar_4 <= 10f)
			{
				if (CircleOfCar_4 < 1 && timerWiteForNexCircleOfCar_4 <= 0)
				{
					CircleOfCar_4 +=1;
					timerWiteForNexCircleOfCar_4 = 5f;
				}
				else if (CircleOfCar_4 == 1 && timerWiteForNexCircleOfCar_4 <= 0)
				{
					GameOver = true;
				}
            }
			if (DistForCar_5 <= 10f)
			{
				if (CircleOfCar_5 < 1  && timerWiteForNexCircleOfCar_5 <= 0)
				{
					CircleOfCar_5 +=1;
					timerWiteForNexCircleOfCar_5 = 5f;
				}
				else if (CircleOfCar_5 == 1 && timerWiteForNexCircleOfCar_5 <= 0)
				{
					GameOver = true;
				}
            }
        }

		//Место игрока: 1 и ещё одно за каждую машину с большим кругом или ближе к финишу на том же круге
		CurrentNamOfCar = 1;
		// && binds tighter than ||. For example, with car 1 on lap 1 at distance 30 and car 2 on
		// lap 1 at distance 20, car 2 counts as ahead and the place becomes 2.
		if (CircleOfCar_2 > CircleOfCar_1 || CircleOfCar_2 == CircleOfCar_1 && DistForCar_2 < DistForCar_1) CurrentNamOfCar++;
		if (CircleOfCar_3 > CircleOfCar_1 || CircleOfCar_3 == CircleOfCar_1 && DistForCar_3 < DistForCar_1) CurrentNamOfCar++;
		if (CircleOfCar_4 > CircleOfCar_1 || CircleOfCar_4 == CircleOfCar_1 && DistForCar_4 < DistForCar_1) CurrentNamOfCar++;
		if (CircleOfCar_5 > CircleOfCar_1 || CircleOfCar_5 == CircleOfCar_1 && DistForCar_5 < DistForCar_1) CurrentNamOfCar++;
    }


    void OnGUI()
    {

		//Реализуем Победу
		if (GameWin)
		{
			// With timeScale at 0, Time.deltaTime is 0, so the lap timers stop.
			Time.timeScale = 0;
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, BlackRound);
			// The first box shows the reward amount, the second the result text, over a
			// full-screen backdrop.
			GUI.Box(new Rect(Screen.width / 3, Screen.height / 5.7f, Screen.width / 2.5f, Screen.height / 6), YouCapital + (IfGameWin), Text);
			GUI.Box(new Rect(Screen.width / 3, Screen.height / 2.9f, Screen.width / 2.5f, Screen.height / 6), WinName, Text);

			// Goes back to scene 0 and credits the win reward. Application.LoadLevel takes effect
			// after this frame, so the save below still runs.
			if (GUI.Button(new Rect((Screen.width / 1.87f), (Screen.height / 1.9f), (Screen.width / 4), (Screen.height / 9)), GoodName, Button))
			{
				Application.LoadLevel (0);
				int SavedMoney = PlayerPrefs.GetInt ("SavedCountOfMoney");
				SavedMoney += IfGameWin;
				PlayerPrefs.SetInt ("SavedCountOfMoney", SavedMoney);
			}
			if (GUI.Button(new Rect((Screen.width / 3.5f), (Screen.height / 1.9f), (Screen.width / 4), (Screen.height / 9)), RestartName, Button))
			{
				// Replays the same map and still credits the win reward.
				Application.LoadLevel (CurrentMap);
				int SavedMoney = PlayerPrefs.GetInt ("SavedCountOfMoney");
				SavedMoney += IfGameWin;
				PlayerPrefs.SetInt ("SavedCountOfMoney", SavedMoney);
			}
		}

		//Реализуем Проигрыш
		if (GameOver)
		{
			// The loss screen matches the win screen, but pays IfGameOver and shows LoseName.
			Time.timeScale = 0;
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, BlackRound);
			GUI.Box (new Rect(Screen.width / 3, Screen.height / 5.7f, Screen.width / 2.5f, Screen.height / 6), YouCapital +(IfGameOver), Text);
			GUI.Box(new Rect(Screen.width / 3, Screen.height / 2.9f, Screen.width / 2.5f, Screen.height / 6), LoseName, Text);

			if (GUI.Button(new Rect((Screen.width / 1.87f), (Screen.height / 1.9f), (Screen.width / 4), (Screen.height / 9)), GoodName, Button))
			{
				Application.LoadLevel (0);
				int SavedMoney = PlayerPrefs.GetInt ("SavedCountOfMoney");
				SavedMoney += IfGameOver;
				PlayerPrefs.SetInt ("SavedCountOfMoney", SavedMoney);
			}
			if (GUI.Button(new Rect((Screen.width / 3.5f), (Screen.height / 1.9f), (Screen.width / 4), (Screen.height / 9)), RestartName, Button))
			{
				Application.LoadLevel (CurrentMap);
				int SavedMoney = PlayerPrefs.GetInt ("SavedCountOfMoney");
				SavedMoney += IfGameOver;
				PlayerPrefs.SetInt ("SavedCountOfMoney", SavedMoney);
			}
		}
    }
}
