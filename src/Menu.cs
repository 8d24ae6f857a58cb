using UnityEngine;

public class Menu : MonoBehaviour {


	//Общаемся с камерой
	public GameObject MyCamera;


	//Опишем машины в НЕКСТ
	public GameObject Car_1;
	public GameObject Car_2;
	public GameObject Car_3;
	public GameObject Car_4;
	public GameObject Car_5;
	public int CurrentCountOfCar = 1;

	//Покупка машин
	public int CurrentByingCars;
	public int SavedCoundOfCar;

	//Цены
	public int PriceForCar_1;
	public int PriceForCar_2;
	public int PriceForCar_3;
	public int PriceForCar_4;
	public int PriceForCar_5;
	public int CurrentPrice;

	//Не получилось купить машину
	public bool ByProblems;

	//Всё удачно
	public bool TrueInBy;

	//Таймер для булевых автомобилей
	public float TimerForTheseTextes;

	//Деньги в гаме
	public int CurrentMoney;
	public int SavedCoutntOfMoney;

	//Опишем ПКМ и ЛКМ
	public float w;
	public float s;
	public float a;
	public float d;

	//Опишем Вид окон
	public int Window = 1;


	//Опишем надписи
	public string PlayName = "СТАРТ";
	public string CarsName = "МАЙСТЕРНЯ";
	public string ExitName = "ВИХІД";
	public string BackName = "НАЗАД";
	public string BySmthName = "КУПИТИ";
	public string TakeSmthName = "ОТРИМАТИ";
	public string NextName = "НАСТУПНА";
	public string BeforeNextName = "ПОПЕРЕДНЯ";
	public string RandomChoise  = "ПРОВОДИТЬСЯ ВИБІР МАПИ";
	public string MoneyName = "ГРОШІ";
	public string PriceName = "ЦІНА";
	public string ByingName = "ВИ УСПІШНО КУПИЛИ НОВУ МАШИНУ!";
	public string FalseInBying = "ВАМ НЕ ВДАЛОСЬ ЗДІЙСНИТИ ПОКУПКУ";

	//Опишем GUIStyle
	public GUIStyle Button_Style;
	public GUIStyle Box_Style;

	//Для таймера
	float TimeStartOfMap = 5f;


	//Вращаем плануту
	public GameObject RotPlane;


    private void Start()
    {
		// Reset because a finished race leaves the time scale at 0 when it loads this scene.
		Time.timeScale = 1;
		//Покупка машин
		if (CurrentByingCars == 0)
		{
			CurrentByingCars = 1;
		}

		CurrentMoney = SavedCoutntOfMoney;
		CurrentCountOfCar = SavedCoundOfCar;

		// The saved pick in PlayerPrefs takes priority over the value set in the inspector.
		if (CurrentCountOfCar != PlayerPrefs.GetInt("TakenCar"))
		{
			CurrentCountOfCar = PlayerPrefs.GetInt ("TakenCar");
		}
    }


    private void Update()
	{
		//Реализуем сохранения машины
		CurrentByingCars = PlayerPrefs.GetInt("CurrentByingCars");
		SavedCoutntOfMoney = PlayerPrefs.GetInt("SavedCountOfMoney");

		//Реализуем момент появления первой машины
		if (CurrentCountOfCar == 0)
		{
			CurrentCountOfCar = 1;
		}
		// Car 1 is the default, so a fresh or wiped save still has a car for Finish to use.
		if (PlayerPrefs.GetInt("TakenCar") == 0)
		{
			PlayerPrefs.SetInt("TakenCar", 1);
		}


		//Вращаем плануту
		RotPlane.transform.Rotate(Vector3.up * 10 * Time.deltaTime);

		//Если нажать A произойдет сброс всех настроек 
		if (Input.GetKeyDown(KeyCode.A))
		{
			// Deletes all saved money, cars and the chosen car on a single key press.
			PlayerPrefs.DeleteAll();
		}

		//Если не первый момент магазинаMax
		if (CurrentCountOfCar != 0)
		{
			//Активируем определённый автомобиль
			if (CurrentCountOfCar == 1)
			{
				Car_1.SetActive (true);
				Car_2.SetActive (false);
				Car_3.SetActive (false);
				Car_4.SetActive (false);
				Car_5.SetActive (false);

				CurrentPrice = PriceForCar_1;
			}
			if (CurrentCountOfCar == 2)
			{
				Car_1.SetActive (false);
				Car_2.SetActive (true);
				Car_3.SetActive (false);
				Car_4.SetActive (false);
				Car_5.SetActive (false);

				CurrentPrice = PriceForCar_2;
			}
			if (CurrentCountOfCar == 3)
			{
				Car_1.SetActive (false);
				Car_2.SetActive (false);
				Car_3.SetActive (true);
				Car_4.SetActive (false);
				Car_5.SetActive (false);

				CurrentPrice = PriceForCar_3;
			}
			if (CurrentCountOfCar == 4)
			{
				Car_1.SetActive (false);
				Car_2.SetActive (false);
				Car_3.SetActive (false);
				Car_4.SetActive (true);
				Car_5.SetActive (false);

				CurrentPrice = PriceForCar_4;
			}
			if (CurrentCountOfCar == 5)
			{
				Car_1.SetActive (false);
				Car_2.SetActive (false);
				Car_3.SetActive (false);
				Car_4.SetActive (false);
				Car_5.SetActive (true);

				CurrentPrice = PriceForCar_5;
			}
		}

		//Если таймер больше 0 , тогда времия уменьшается
		if (TimerForTheseTextes > 0)
		{
			TimerForTheseTextes -= Time.deltaTime;
		}
		//Если таймер меньше или равен 0 , дальше событие : имеются  2 бул пункта , по удачному и не удачному купу машины
		if (TimerForTheseTextes <= 0)
		{
			// Only one message flag is cleared per frame; the other one is cleared on a later
			// frame.
			if (TrueInBy == true)
			{
				TrueInBy = false;
			}
			else if (ByProblems == true)
			{
				ByProblems = false;
			}
		}
	}

	void OnGUI()
    {
		//Если оба бул пункта истины , тогда идет вывод окончания покупки
		if (TimerForTheseTextes > 0 & TrueInBy)
		{
			GUI.Box(new Rect((Screen.width / 3.25f), (Screen.height / 1.15f), (Screen.width / 2.6f), (Screen.height / 9)), ByingName, Box_Style);
		}
		if (TimerForTheseTextes > 0 & ByProblems)
		{
			GUI.Box(new Rect((Screen.width / 3.25f), (Screen.height / 1.15f), (Screen.width / 2.6f), (Screen.height / 9)), FalseInBying, Box_Style);
		}




		//Если не 2 окно , тогда выводим деньги для пользователя!
		if (Window != 2)
        {
			// Shows the saved money total, not CurrentMoney, which is only set once in Start.
			GUI.Box(new Rect((Screen.width / 100), (Screen.height / 100), (Screen.width / 4), (Screen.height / 9)), MoneyName + ": " + SavedCoutntOfMoney, Box_Style);
        }


		//Если окно 1 , тогда выводим стандартное меню
		if (Window == 1)
		{
			//Если сдвиг картинки меньше 60 , тогда к ней прибавляется значение , для резройства камер!
			if (MyCamera.GetComponent<Camera>().fieldOfView < 60 && Event.current.type == EventType.Repaint)
			{
				MyCamera.GetComponent<Camera>().fieldOfView += 25 * Time.deltaTime;
			}

			//Кнопки!


			//Кнопка 1
			if (GUI.Button(new Rect((Screen.width / 25), (Screen.height / 1.8f), (Screen.width / 4), (Screen.height / 9)), PlayName, Button_Style))
			{
				Window = 2;
			}


			//Кнопка 2
			if (GUI.Button(new Rect((Screen.width / 25), (Screen.height / 1.5f), (Screen.width / 4), (Screen.height / 9)), CarsName, Button_Style))
			{
				Window = 3;
			}

			//Кнопка 3
			if (GUI.Button(new Rect((Screen.width / 25), (Screen.height / 1.29f), (Screen.width / 4), (Screen.height / 9)), ExitName, Button_Style))
			{
				Application.Quit();
			}
		}


		//Если окно 2 , тогда мы выводим выбор мапы
		if (Window == 2)
		{
			//То же самое что было с меню , для резройства 
			if (MyCamera.GetComponent<Camera>().fieldOfView < 60 && Event.current.type == EventType.Repaint)
			{
				MyCamera.GetComponent<Camera>().fieldOfView += 25 * Time.deltaTime;
			}

			//Выводим сообщение , для запуска мапы 
			GUI.Box(new Rect ((Screen.width / 3), (Screen.height / 2.9f), (Screen.width / 2.5f), (Screen.height / 6)), RandomChoise, Box_Style);

			//Timer
			//OnGUI идёт несколько раз за кадр, время отнимаем только при отрисовке
			if (Event.current.type == EventType.Repaint)
			{
				TimeStartOfMap -= Time.deltaTime;
			}

			//Выбор мапы путем Рандома
			int RandomMap = Random.Range (1, 3);

			//Кода таймер равен 0 , тогда дальше идет запуск на мапу.
			if (TimeStartOfMap <= 0f)
			{
				Application.LoadLevel(RandomMap);
			}

		}

		//Окно 3 - магазин
		if (Window == 3)
		{
			//Если текущая машина ещё не куплена - выводим цену
			if (CurrentCountOfCar > CurrentByingCars)
			{
				GUI.Box(new Rect((Screen.width / 2), (Screen.height / 5.2f), (Screen.width / 4), (Screen.height / 9)), PriceName + ": " + (CurrentPrice), Box_Style);
			}

			//И так , если сдвиг картинки больше 40 , тогда - вычитаем 
			if (MyCamera.GetComponent<Camera>().fieldOfView > 40 && Event.current.type == EventType.Repaint)
			{
				MyCamera.GetComponent<Camera>().fieldOfView -= 25 * Time.deltaTime;
			}

			//Кнопка назад
			if (GUI.Button(new Rect((Screen.width / 100), (Screen.height / 1.15f), (Screen.width / 4), (Screen.height / 9)), BackName, Button_Style))
			{
				Window = 1;
			}


			//Кнопка взять
			if (CurrentCountOfCar <= CurrentByingCars)
			{
				if (GUI.Button(new Rect((Screen.width / 1.35f), (Screen.height / 1.15f), (Screen.width / 4), (Screen.height / 9)), TakeSmthName, Button_Style))
				{
					PlayerPrefs.SetInt("TakenCar", CurrentCountOfCar);
					Debug.Log("ВИ ВИБРАЛИ МАШИНУ" + CurrentCountOfCar);
				}
			}
			//Если текущее кол-во машинн больше , чем текущное кол-во машин купленных
			else if (CurrentCountOfCar > CurrentByingCars)
			{
				//Кнопка купить
				if (GUI.Button(new Rect((Screen.width / 1.35f), (Screen.height / 1.15f), (Screen.width / 4), (Screen.height / 9)), BySmthName, Button_Style))
				{
					//Сама система покупки - все тоже - просто условия : Если текущие машины + 1 > и текущ деньги присутствуют на счету , тогда запись покупки,начинаетстя таймер на вывод собщения , включаем бул пункт успешного проведения покупки , и вычитаем с деньги сколько оно стоит !
					if (CurrentCountOfCar + 1 > CurrentByingCars && SavedCoutntOfMoney >= CurrentPrice)
					{
						// The owned count is set to the car being shown, so buying car 4 while
						// owning 2 also unlocks car 3.
						PlayerPrefs.SetInt("CurrentByingCars", CurrentCountOfCar);
						TimerForTheseTextes = 1f;
						TrueInBy = true;


						SavedCoutntOfMoney -= CurrentPrice;
						PlayerPrefs.SetInt("SavedCountOfMoney", SavedCoutntOfMoney);
					}
					//Если противоположное - включаем булевый пункт невозможности покупки , клакулируем случаи для провала!
					else if (CurrentCountOfCar + 1 > CurrentByingCars && CurrentMoney < CurrentPrice || CurrentCountOfCar + 1 != CurrentByingCars && CurrentMoney <= CurrentPrice)
					{
						TimerForTheseTextes = 1f;
						ByProblems = true;
					}
				}
			}


			//Кнопка впереди!
			if (GUI.Button(new Rect((Screen.width / 1.35f), (Screen.height / 2.5f), (Screen.width / 4), (Screen.height / 9)), NextName, Box_Style))
			{
				//Если текущее кол-во машин меньше пяти и не меньше 1 , тогда текущая машина увеличивается на один
				if (CurrentCountOfCar < 5 && CurrentCountOfCar >= 1 )
				{
					CurrentCountOfCar++;
				}
			}
			//Кнопка позади!
			if (GUI.Button(new Rect((Screen.width / 100), (Screen.height / 2.5f), (Screen.width / 4), (Screen.height / 9)), BeforeNextName, Box_Style))
			{
				//Если текущие машины меньше или равно 5 + больше 1 , тогда делаем вычитание с тек машин
				if (CurrentCountOfCar <= 5 && CurrentCountOfCar > 1)
				{
					CurrentCountOfCar--;
				}
			}
		}
    }
}
