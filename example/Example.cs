/*
 * Drives the game's scripts from the command line. It saves a bus colour and a level number as the
 * menus would, then steps a loading screen at 25 per cent a second until its text reads 100%. It
 * then builds the level scene and prints which buses, level objects, cameras and doors the first
 * frame left on. Finally it sends the first visible bus into the blast trap and prints the trap's
 * effects each frame, until the bus is removed or the explosion is hidden and five game seconds
 * have passed.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game's scripts: saves what the menus would, shows the loading
/// screen, loads a level scene as the editor laid it out and sends a bus into the blast trap.
/// </summary>
public static class Example
{
    public static void Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("usage: dotnet run --project example -- COLOR LEVEL [TAG]");
            return;
        }
        PlayerPrefs.SetInt("color", int.Parse(args[0]));
        PlayerPrefs.SetInt("Levels", int.Parse(args[1]));

        var loading = LoadingScene(25);
        var text = loading.textindicator.GetComponent<Text>();
        // At 0.02 s a frame and 25 per cent a second, 100% takes about 200 frames, and printing
        // every 50 frames gives one line per game second.
        for (int frame = 1; text.text != "100%"; frame++)
        {
            Engine.Step(0.02f);
            if (frame % 50 == 0 || text.text == "100%")
                Console.WriteLine($"loading {text.text,4}  bar {loading._Loading_Bar.fillAmount:0.00}  rotator z {loading._Rotator.transform.rotation.eulerAngles.z}");
        }
        // Engine.Step only runs scripts on active objects, so hiding the loading screen stops its
        // Update.
        loading.gameObject.SetActive(false);

        var (level, trap, score) = LevelScene(args.Length > 2 ? args[2] : "Player");
        // One frame runs Awake, then Start, then Update for every active script, and the level
        // tests check LevelManger's work after just this frame.
        Engine.Step(0.02f);
        var buses = new[] { level.Player1Bus, level.Player2Bus, level.Player3Bus };
        for (int i = 0; i < 3; i++)
            Console.WriteLine($"Player{i + 1}Bus {(buses[i].activeSelf ? "active" : "hidden")} at {buses[i].transform.position} turned {buses[i].transform.rotation.eulerAngles}, FuelSystem {(buses[i].GetComponent<FuelSystem>().enabled ? "on" : "off")}");
        var fields = typeof(LevelManger).GetFields();
        // The pattern matches level objects and their instructions, such as l9 and l9instr, but
        // not lvl9; ObjectOf also lets a component field be checked through its object.
        Console.WriteLine("level objects on: " + string.Join(" ", fields.Where(f => Regex.IsMatch(f.Name, @"^l\d+(instr)?$") && ObjectOf(f.GetValue(level)).activeSelf).Select(f => f.Name)));
        Console.WriteLine($"RCCCamra {(level.RCCCamra.activeSelf ? "on" : "off")}, CamraSolider {(level.CamraSolider.activeSelf ? "on" : "off")}, Camra at {level.Camra.transform.position} turned {level.Camra.transform.rotation.eulerAngles}");
        Console.WriteLine("doors animating: " + string.Join(" ", fields.Where(f => f.GetValue(level) is Animator door && door.enabled).Select(f => f.Name)));
        Console.WriteLine($"FuelBar {(level.FuelBar.activeSelf ? "shown" : "hidden")}");

        var bus = buses.First(b => b.activeSelf);
        var start = Time.time;
        trap.OnTriggerEnter(bus.GetComponent<Collider>());
        // Each Step(1) is one real second, but Time.time grows by Time.timeScale; at the blast
        // test's 0.089, the last game second before removal takes about twelve more frames.
        while (Engine.objects.Contains(bus) && (trap.explosion.activeSelf || Time.time < start + 5))
        {
            Console.WriteLine($"game time {Time.time - start:0.00} s: explosions {trap.explosion.activeSelf} {trap.Bus2Explosion.activeSelf} {trap.Bus3Explosion.activeSelf}, ninth child {bus.transform.GetChild(8).gameObject.activeSelf}, velocity {bus.GetComponent<Rigidbody>().velocity}, mission failed {score.missionFailedPanel.activeSelf}, volume {AudioListener.volume}, time scale {Time.timeScale}");
            Engine.Step(1);
        }
        Console.WriteLine(Engine.objects.Contains(bus) ? "the bus is still there" : $"game time {Time.time - start:0.00} s: the bus is gone");
    }

    // A Loading script with its bar, rotator and text, filling at speed per cent a second.
    public static Loading LoadingScene(float speed)
    {
        // Engine.Add gives textindicator an object of its own but no Text, so one is added here
        // for the percentage; Engine.Set can also write a private field.
        var loading = Engine.Add<Loading>();
        loading.textindicator.gameObject.AddComponent<Text>();
        Engine.Set(loading, "speed", speed);
        return loading;
    }

    // The level scene: every LevelManger object at a place of its own, level objects, instructions
    // and RCCCamra off; three buses tagged tag with their body, fuel, collider, nine hidden children
    // and two still doors; a Score with its panel hidden and the blast trap.
    public static (LevelManger, blast, Score) LevelScene(string tag)
    {
        var level = Engine.Add<LevelManger>();
        int k = 0;
        foreach (var field in typeof(LevelManger).GetFields())
        {
            var obj = ObjectOf(field.GetValue(level));
            // The k-th field's object sits at (k, 0, 2k), turned 10k degrees about y, so an equal
            // position in a test proves that one object's transform was copied to another.
            obj.transform.position = new Vector3(++k, 0, 2 * k);
            obj.transform.Rotate(0, 10 * k, 0);
            // Level objects, their instructions and RCCCamra start hidden, so the tests can see
            // which ones the saved level switches on.
            obj.SetActive(!Regex.IsMatch(field.Name, @"^(l\d+(instr)?|RCCCamra)$"));
        }
        for (int i = 1; i <= 3; i++)
        {
            var bus = (GameObject)Field(level, $"Player{i}Bus");
            bus.tag = tag;
            bus.AddComponent<Rigidbody>();
            bus.AddComponent<FuelSystem>();
            bus.AddComponent<Collider>();
            for (int c = 0; c < 9; c++)
            {
                var child = new GameObject();
                child.SetActive(false);
                child.transform.parent = bus.transform;
            }
            foreach (var side in new[] { "left", "right" })
            {
                var door = (Animator)Field(level, $"player{i}bus{side}door");
                door.enabled = false;
                door.transform.parent = bus.transform;
            }
        }
        var score = Engine.Add<Score>();
        score.missionFailedPanel.SetActive(false);
        return (level, Engine.Add<blast>(), score);
    }

    static object Field(object script, string name) => script.GetType().GetField(name).GetValue(script);

    /// <summary>
    /// A GameObject is used as it is; any other value is cast to Component, and the cast throws for
    /// anything else.
    /// </summary>
    static GameObject ObjectOf(object value) => value as GameObject ?? ((Component)value).gameObject;
}
