// The start: the host's part of the game on the Unity engine stand-in. It creates "Forever",
// builds the levels, feeds input from standard input and prints the screen.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // The game reads and writes hero.xml beside the executable.
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        Start();
        KeyCode? pressed = null;
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            switch (words[0])
            {
                case "quit":
                    return;
                case "frames":
                    for (int i = int.Parse(words[1]); i > 0 && !Engine.QuitRequested; i--)
                    {
                        Engine.Frame();
                        if (pressed != null) Input.SetKey(pressed.Value, false);
                        pressed = null;
                    }
                    PrintScreen();
                    break;
                case "click":
                    GUI.Click(float.Parse(words[1]), float.Parse(words[2]));
                    break;
                case "key":
                    pressed = Enum.Parse<KeyCode>(words[1]);
                    Input.SetKey(pressed.Value, true);
                    break;
                case "axis":
                    Input.SetAxis(string.Join(" ", words[1..^1]), float.Parse(words[^1]));
                    break;
                default:
                    Console.WriteLine("Commands: frames N, click X Y, key NAME, axis NAME VALUE, quit");
                    break;
            }
        }
        if (Engine.QuitRequested) Console.WriteLine("The game quit.");
    }

    // As the first scene would: "Forever" with the menu, and the levels registered.
    public static void Start()
    {
        Engine.Scenes["MainMeny"] = () => { };
        foreach (var level in new[] { "Mission 1", "Mission 2", "Mission 4", "Mission 1 Alt", "Mission 2 Alt", "Mission 4 Alt" })
            Engine.Scenes[level] = BuildLevel;
        new GameObject("Forever").AddComponent<MainMenyScr>();
    }

    static void PrintScreen()
    {
        Console.WriteLine($"== {Application.loadedLevelName} ==");
        foreach (var drawn in GUI.Drawn) Console.WriteLine(drawn);
        foreach (var o in Engine.Objects)
            Console.WriteLine($"{o.name} {o.transform.position}" + (o.GetComponent<StartParametr>() is StartParametr enemy ? $" HP {enemy.HitPoint}" : ""));
    }

    // Prefabs are kept as inactive objects.
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    static T Box<T>(GameObject owner, Vector3 size, bool trigger) where T : Component, new()
    {
        var box = owner.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return owner.AddComponent<T>();
    }

    public static void BuildLevel()
    {
        var ground = new GameObject("Ground");
        var groundBox = ground.AddComponent<BoxCollider>();
        groundBox.center = new Vector3(0, -0.5f, 0);
        groundBox.size = new Vector3(100, 1, 100);
        var flat = new Mesh { name = "Flat" };
        flat.vertices = Enumerable.Range(0, 25).Select(i => new Vector3(i % 5 - 2, 0, i / 5 - 2)).ToArray();
        ground.AddComponent<MeshFilter>().sharedMesh = flat;

        var fire = Prefab("FireShot");
        Box<ShootingStarTrigger>(fire, new Vector3(0.5f, 0.5f, 0.5f), true);
        fire.AddComponent<TimeForDestroy>();
        var effect = Prefab("ApocalipsEffect");
        effect.AddComponent<TimeForDestroy>().Timer = 1;
        var special = Prefab("ApocalipsShot");
        special.AddComponent<ApocalipsSnarScr>().DestroyEffect = effect;
        special.AddComponent<TimeForDestroy>();
        var ice = Prefab("IceShot");
        Box<DarkHole>(ice, Vector3.one, false);
        ice.AddComponent<TimeForDestroy>();

        var character = new GameObject("Character") { layer = 8 };
        character.transform.position = new Vector3(0, 0.75f, 0);
        character.AddComponent<CharacterController>().height = 1.5f;
        var control = character.AddComponent<Control>();
        control.prebaf = fire;
        control.prebaf2 = special;
        control.prebaf3 = ice;
        control.pricel = new Texture2D(3, 3) { name = "Crosshair" };
        control.DamageGraphic = new Texture2D(1, 1) { name = "DamageGraphic" };
        control.HealGraphic = new Texture2D(1, 1) { name = "HealGraphic" };
        var camera = new GameObject("MainCamera");
        camera.transform.position = new Vector3(0, 1.35f, 0);
        camera.transform.SetParent(character.transform);

        var handShot = Prefab("HandShot");
        Box<En4ShootHandObj>(handShot, new Vector3(0.5f, 0.5f, 0.5f), true);
        handShot.AddComponent<TimeForDestroy>();
        var body = new GameObject("Body");
        body.transform.position = new Vector3(0, 1, 10);
        var health = Box<StartParametr>(body, new Vector3(2, 2, 2), false);
        health.HitPoint = 60;
        health.VictoryTimer = 100;
        body.AddComponent<En4ShootHand>().prebaf = handShot;
    }
}
