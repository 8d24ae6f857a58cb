/*
 * Builds each level's objects and sets their inspector fields in code. Level 0 gets the menu: a
 * camera, a planet and five cars handed to the Menu and ChoiceOfMap behaviours. Every other level
 * gets the same straight track. Engine.Load empties GameObject.All before calling Build, so the
 * objects made here are the whole level.
 */
using UnityEngine;

// The levels as their scenes would build them: objects, positions and inspector values.
public static class Scenes
{
    public static void Build(int level)
    {
        if (level == 0)
            BuildMenu();
        else
            BuildTrack(level);
    }

    static GameObject Place(string name, float x, float z)
    {
        var placed = new GameObject(name);
        placed.transform.position = new Vector3(x, 0, z);
        return placed;
    }

    static void BuildMenu()
    {
        var camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        var planet = new GameObject("Planet");
        var holder = new GameObject("Menu");
        var menu = holder.AddComponent<Menu>();
        menu.MyCamera = camera;
        menu.RotPlane = planet;
        menu.Car_1 = new GameObject("Car_1");
        menu.Car_2 = new GameObject("Car_2");
        menu.Car_3 = new GameObject("Car_3");
        menu.Car_4 = new GameObject("Car_4");
        menu.Car_5 = new GameObject("Car_5");
        menu.PriceForCar_2 = 1000;
        menu.PriceForCar_3 = 3000;
        menu.PriceForCar_4 = 6000;
        menu.PriceForCar_5 = 10000;
        var maps = holder.AddComponent<ChoiceOfMap>();
        maps.MenuScript = menu;
        maps.RotPlane = planet;
        // The tests expect these two texts on screen and click them by that text.
        maps.ChoiseMapName = "ВИБІР МАПИ";
        maps.BackName = "НАЗАД";
    }

    // The player's five cars stand on the grid at one spot, the opponents beside them; the line is 100 ahead.
    static void BuildTrack(int level)
    {
        var finish = Place("Finish", 0, 100).AddComponent<Finish>();
        finish.CurrentMap = level;
        // The chained assignment makes CarsOfSpawn_1 and Finish.Car_1 one object, while
        // Finish.Car_2 to Car_5 below are the Enemy objects, not the player's other cars.
        finish.CarsOfSpawn_1 = finish.Car_1 = Place("Car_1", 0, 0);
        finish.CarsOfSpawn_2 = Place("Car_2", 0, 0);
        finish.CarsOfSpawn_3 = Place("Car_3", 0, 0);
        finish.CarsOfSpawn_4 = Place("Car_4", 0, 0);
        finish.CarsOfSpawn_5 = Place("Car_5", 0, 0);
        finish.Car_2 = Place("Enemy_2", 4, 0);
        finish.Car_3 = Place("Enemy_3", -4, 0);
        finish.Car_4 = Place("Enemy_4", 8, 0);
        finish.Car_5 = Place("Enemy_5", -8, 0);
        // Five WayPoint objects stand at z 0, 25, 50, 75 and 100, so the last is on the finish
        // line; a car at (3, 0, 60) is nearest the one at 50.
        for (int z = 0; z <= 100; z += 25)
            Place("WayPoint", 0, z).tag = "WayPoint";

        var race = new GameObject("Race");
        var count = race.AddComponent<CountToStartRace>();
        // Each block stands 3 ahead of a start spot, and the first three share the player's spot.
        count.Car_1_Block = Place("Block_1", 0, 3);
        count.Car_2_Block = Place("Block_2", 0, 3);
        count.Car_3_Block = Place("Block_3", 0, 3);
        count.Car_4_Block = Place("Block_4", 4, 3);
        count.Car_5_Block = Place("Block_5", -4, 3);
        var buttonR = race.AddComponent<ButtonR>();
        buttonR.Car_1 = buttonR.ActiveCar = finish.CarsOfSpawn_1;
        buttonR.Car_2 = finish.CarsOfSpawn_2;
        buttonR.Car_3 = finish.CarsOfSpawn_3;
        buttonR.Car_4 = finish.CarsOfSpawn_4;
        buttonR.Car_5 = finish.CarsOfSpawn_5;
        buttonR.SomeEnemy = finish.Car_2;
        race.AddComponent<CarInterface>().FinishScript = finish;
    }
}
