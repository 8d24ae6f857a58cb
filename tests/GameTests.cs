/*
 * Checks the game end to end: each test seeds saved ints, loads a level, sends typed commands
 * through Program.Command, then reads Program.Screen, positions and the saved file. The
 * constructor resets engine, time and saved state before each test and shows the menu. Output
 * captures what is printed, and Play runs whole sessions through Main so saved values are checked
 * across two runs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The jobs of the game, driven through the player's commands on the levels it builds. The engine's
// state is static, so the tests of this one class run one at a time, each from wiped PlayerPrefs.
public class GameTests
{
    public GameTests()
    {
        // Removing the file makes every GetInt return 0 until a test sets a value.
        PlayerPrefs.DeleteAll();
        // A finished race leaves timeScale at 0, and then each frame's deltaTime is 0, so waits
        // would advance no game time.
        Time.timeScale = 1;
        Engine.Quit = false;
        // Scenes.Build is used directly rather than Main's wrapper, so loads print nothing.
        Engine.BuildLevel = Scenes.Build;
        Engine.Load(0);
        // One frame runs each Start and draws the menu before a test reads the screen.
        Engine.Frame();
    }

    /// <summary>
    /// A wait of S seconds runs round(S / 0.02) frames, so wait 0.1 is 5 frames, while each click
    /// and key runs one.
    /// </summary>
    static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Program.Command(command);
    }

    static string Output(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        // The finally puts the console back even when the action throws.
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static Vector3 Where(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void MainMenuShowsSavedMoneyAndExitEndsTheGame()
    {
        PlayerPrefs.SetInt("SavedCountOfMoney", 700);
        Do("wait 0.1");
        Assert.Equal("[level 0] ГРОШІ: 700 | СТАРТ | МАЙСТЕРНЯ | ВИХІД | ВИБІР МАПИ", Program.Screen());
        Do("click ВИХІД");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void QuickRaceLoadsTrackOneOrTwoAfterFiveSeconds()
    {
        Do("click СТАРТ");
        Assert.Equal("[level 0] ПРОВОДИТЬСЯ ВИБІР МАПИ", Program.Screen());
        // The click ran 1 frame and 4.8 s adds 240, about 4.82 s; 0.2 more makes 251 frames, 5.02
        // s, and either track is accepted.
        Do("wait 4.8");
        Assert.Equal(0, Engine.Level);
        Do("wait 0.2");
        Assert.InRange(Engine.Level, 1, 2);
    }

    [Fact]
    public void WorkshopGoesThroughCarsBuysTakesAndGoesBack()
    {
        var camera = GameObject.Find("Camera").GetComponent<Camera>();
        PlayerPrefs.SetInt("SavedCountOfMoney", 1500);
        Do("click МАЙСТЕРНЯ", "click ПОПЕРЕДНЯ", "wait 1");
        Assert.True(camera.fieldOfView <= 40);
        Assert.True(GameObject.Find("Car_1").activeSelf);
        Do("click НАСТУПНА", "click НАСТУПНА", "click НАСТУПНА", "click НАСТУПНА", "click НАСТУПНА", "wait 0.1");
        Assert.True(GameObject.Find("Car_5").activeSelf);
        Assert.False(GameObject.Find("Car_4").activeSelf);
        Assert.Contains("ЦІНА: 10000 | НАЗАД | КУПИТИ", Program.Screen());

        Do("click КУПИТИ");
        Assert.StartsWith("[level 0] ВАМ НЕ ВДАЛОСЬ ЗДІЙСНИТИ ПОКУПКУ | ГРОШІ: 1500", Program.Screen());
        // 1500 is short of Car_5's 10000, but three ПОПЕРЕДНЯ go back to Car_2, whose 1000 leaves
        // 1500 − 1000 = 500.
        Do("wait 1.1", "click ПОПЕРЕДНЯ", "click ПОПЕРЕДНЯ", "click ПОПЕРЕДНЯ", "wait 0.1", "click КУПИТИ");
        Assert.StartsWith("[level 0] ВИ УСПІШНО КУПИЛИ НОВУ МАШИНУ! | ГРОШІ: 500", Program.Screen());
        Assert.Equal(500, PlayerPrefs.GetInt("SavedCountOfMoney"));
        Do("wait 1.1");
        Assert.Equal("[level 0] ГРОШІ: 500 | НАЗАД | ОТРИМАТИ | НАСТУПНА | ПОПЕРЕДНЯ", Program.Screen());

        Assert.Contains("ВИ ВИБРАЛИ МАШИНУ2", Output(() => Do("click ОТРИМАТИ")));
        Assert.Equal(2, PlayerPrefs.GetInt("TakenCar"));
        Do("click НАЗАД", "wait 1");
        Assert.StartsWith("[level 0] ГРОШІ: 500 | СТАРТ", Program.Screen());
        Assert.True(camera.fieldOfView >= 60);
    }

    [Fact]
    public void KeyAWipesSavedMoneyCarsAndTakenCar()
    {
        PlayerPrefs.SetInt("SavedCountOfMoney", 500);
        PlayerPrefs.SetInt("CurrentByingCars", 3);
        PlayerPrefs.SetInt("TakenCar", 3);
        // The key holds for one frame only, since Engine.Frame clears Input.Key, and the 5 frames
        // after let the reset show.
        Do("key A", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("SavedCountOfMoney"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentByingCars"));
        Assert.Equal(1, PlayerPrefs.GetInt("TakenCar"));
        Assert.StartsWith("[level 0] ГРОШІ: 0", Program.Screen());
    }

    [Fact]
    public void MapChoiceTurnsThePlanetGoesBackAndLoadsTheMap()
    {
        var planet = GameObject.Find("Planet").transform;
        Do("click ВИБІР МАПИ");
        Assert.Equal("[level 0] Map_1 | Map_2 | Map_3 | НАЗАД", Program.Screen());
        float turned = planet.eulerAngles.y;
        // 50 frames of 0.02 s turn the planet by 10 degrees, checked to one decimal place.
        Do("wait 1");
        Assert.Equal(turned + 10, planet.eulerAngles.y, 1);
        Do("click НАЗАД");
        Assert.Equal("[level 0] ГРОШІ: 0 | СТАРТ | МАЙСТЕРНЯ | ВИХІД | ВИБІР МАПИ", Program.Screen());
        Do("click ВИБІР МАПИ", "click Map_3");
        // The loading box has no text, so the screen shows its style's name, which AddComponent
        // set from the field name.
        Assert.Equal("[level 3] LoadingStyle", Program.Screen());
    }

    [Fact]
    public void CountdownShowsThreeSecondsWithTheBlocksActive()
    {
        Engine.Load(1);
        // Block_4 is switched off to show that the countdown switches every block on again, and
        // off after 3 more seconds.
        GameObject.Find("Block_4").SetActive(false);
        Do("wait 0.02");
        Assert.StartsWith("[level 1] 3 | R", Program.Screen());
        Assert.True(GameObject.Find("Block_4").activeSelf);
        Do("wait 3");
        Assert.StartsWith("[level 1] R", Program.Screen());
        for (int block = 1; block <= 5; block++)
            Assert.False(GameObject.Find("Block_" + block).activeSelf);
    }

    [Fact]
    public void TakenCarCountsALapAfterItsTenSecondsAndWinsAtTheLineAgainAndOkayPaysOnTheMenu()
    {
        PlayerPrefs.SetInt("TakenCar", 2);
        PlayerPrefs.SetInt("SavedCountOfMoney", 300);
        Engine.Load(2);
        // With TakenCar 2, Car_2's laps count: at 9.9 s no lap is counted yet, at 10.1 s one is.
        Do("move Car_1 0 0 100", "move Car_2 0 0 100", "wait 9.9");
        Assert.EndsWith("КРУГ: 0", Program.Screen());
        Do("wait 0.2");
        Assert.StartsWith("[level 2] R | ПОЗИЦІЯ: 1 | КРУГ: 1", Program.Screen());
        // Going back to the start and returning after 5 s ends the race with 1500 won and time
        // stopped, and ДОБРЕ then shows 300 + 1500 = 1800 on the menu.
        Do("move Car_2 0 0 0", "wait 5", "move Car_2 0 0 100", "wait 0.04");
        Assert.StartsWith("[level 2] BlackRound | ВАШ ВИГРАШ: 1500 | УРА-А-А! ВИ ПЕРЕМОЖЕЦЬ! | ДОБРЕ | ПЕРЕГРАТИ", Program.Screen());
        Assert.Equal(0, Time.timeScale);
        Do("click ДОБРЕ", "wait 0.02");
        Assert.StartsWith("[level 0] ГРОШІ: 1800", Program.Screen());
    }

    [Fact]
    public void OpponentFirstAtTheLineAgainLosesAndRestartReloadsTheTrack()
    {
        Engine.Load(3);
        // The opponent's first arrival at 0.1 s shows no result, while its second, after 5 s back
        // at its start, ends the race with 150.
        Do("move Enemy_4 0 0 100", "wait 0.1");
        Assert.DoesNotContain("ВАШ ВИГРАШ", Program.Screen());
        Do("move Enemy_4 8 0 0", "wait 5", "move Enemy_4 0 0 100", "wait 0.04");
        Assert.StartsWith("[level 3] BlackRound | ВАШ ВИГРАШ: 150 | НАЖАЛЬ, ВИ ПРОГРАЛИ ЦЮ ГОНКУ | ДОБРЕ | ПЕРЕГРАТИ", Program.Screen());
        Do("click ПЕРЕГРАТИ", "wait 0.1");
        Assert.Equal(3, Engine.Level);
        Assert.Equal(150, PlayerPrefs.GetInt("SavedCountOfMoney"));
        Assert.StartsWith("[level 3] 3 | R", Program.Screen());
    }

    [Fact]
    public void ButtonRPutsTheTakenCarOnTheNearestWayPointFacingTheEnemy()
    {
        PlayerPrefs.SetInt("TakenCar", 3);
        Engine.Load(1);
        // From (3, 0, 60) the nearest waypoint is (0, 0, 50), about 10.4 away against 15.3 for z
        // 75. The car goes 5 above it and turns to Enemy_2 at (4, 0, 0): Atan2(4, -50) is about
        // 175.4 degrees.
        Do("wait 0.1", "move Car_3 3 0 60", "click R", "wait 0.02");
        Assert.Equal((0f, 5f, 50f), (Where("Car_3").x, Where("Car_3").y, Where("Car_3").z));
        Assert.Equal(MathF.Atan2(4, -50) * 180 / MathF.PI, GameObject.Find("Car_3").transform.eulerAngles.y, 3);
        Assert.Equal(0f, Where("Car_1").z);
    }

    [Fact]
    public void HudShowsPlaceAndLapAndOpponentsAheadPutThePlayerDown()
    {
        Engine.Load(1);
        Do("wait 0.1");
        Assert.EndsWith("ПОЗИЦІЯ: 1 | КРУГ: 0", Program.Screen());
        Do("move Enemy_5 0 0 50", "wait 0.02");
        Assert.EndsWith("ПОЗИЦІЯ: 2 | КРУГ: 0", Program.Screen());
        Do("move Enemy_5 -8 0 0", "wait 0.02");
        Assert.EndsWith("ПОЗИЦІЯ: 1 | КРУГ: 0", Program.Screen());
        // Enemy_2 reaching the line and going back keeps the player second, and ten seconds on,
        // Car_1 at the line counts lap 1 and is first.
        Do("move Enemy_2 0 0 100", "wait 0.02", "move Enemy_2 4 0 0", "wait 0.02");
        Assert.EndsWith("ПОЗИЦІЯ: 2 | КРУГ: 0", Program.Screen());
        Do("wait 10", "move Car_1 0 0 100", "wait 0.02");
        Assert.EndsWith("ПОЗИЦІЯ: 1 | КРУГ: 1", Program.Screen());
    }

    [Fact]
    public void MoneyCarsAndTakenCarOutliveThePlayer()
    {
        PlayerPrefs.SetInt("SavedCountOfMoney", 1500);
        // Each run of Main ends when its scripted input runs out, and the PlayerPrefs file carries
        // the purchase of Car_2, 1000 of 1500, into the second run.
        Play("click МАЙСТЕРНЯ", "click НАСТУПНА", "wait 0.1", "click КУПИТИ", "wait 0.1", "click ОТРИМАТИ");
        string output = Play("click МАЙСТЕРНЯ", "wait 0.1");
        Assert.Contains("[level 0] ГРОШІ: 500 | НАЗАД | ОТРИМАТИ", output);
        Assert.True(GameObject.Find("Car_2").activeSelf);
    }

    static string Play(params string[] commands)
    {
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        return Output(Program.Main);
    }
}
