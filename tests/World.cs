using System.IO;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

// The engine stand-in is static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class World
{
    // An empty world, fresh game statics and a fixed random seed.
    public static void Reset()
    {
        Engine.Reset();
        MainMenyScr.hSliderValue = 1f;
        MainMenyScr.SenseSliderValue = 1f;
        MainMenyScr.AltLevel = 0;
        AudioListener.volume = 1f;
        Random.InitState(7);
    }

    // Writes hero.xml with the given slot, value pairs set.
    public static void Save(params int[] slots)
    {
        var hero = new Hero();
        for (int i = 0; i < slots.Length; i += 2) hero.Bonus[slots[i]] = slots[i + 1];
        using var file = File.Create("hero.xml");
        new XmlSerializer(typeof(Hero)).Serialize(file, hero);
    }

    public static Hero Saved()
    {
        using var file = File.OpenRead("hero.xml");
        return (Hero)new XmlSerializer(typeof(Hero)).Deserialize(file);
    }

    // The game started as the example starts it, its first frame run.
    public static MainMenyScr Play(params int[] slots)
    {
        Reset();
        Save(slots);
        Program.Start();
        Engine.Frame();
        return GameObject.Find("Forever").GetComponent<MainMenyScr>();
    }

    // Level Select, then the button at (x, y); the level's first frame is run.
    public static Control Enter(float x = 500, float y = 360)
    {
        Click(500, 360);
        Click(x, y);
        Engine.Frame();
        return GameObject.Find("Character")?.GetComponent<Control>();
    }

    public static void Click(float x, float y)
    {
        GUI.Click(x, y);
        Engine.Frame();
    }

    public static void Key(KeyCode key)
    {
        Input.SetKey(key, true);
        Engine.Frame();
        Input.SetKey(key, false);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Frame();
    }

    public static GameObject Make(string name, Vector3 at, float box = 0, bool trigger = false)
    {
        var o = new GameObject(name);
        o.transform.position = at;
        if (box > 0)
        {
            var c = o.AddComponent<BoxCollider>();
            c.size = Vector3.one * box;
            c.isTrigger = trigger;
        }
        return o;
    }

    public static GameObject Prefab(string name, float box = 0, bool trigger = false)
    {
        var o = Make(name, Vector3.zero, box, trigger);
        o.SetActive(false);
        return o;
    }

    public static bool Shows(string text) => GUI.Drawn.Any(l => l.Contains(text));
    public static int Count(string name) => Engine.Objects.Count(o => o.name == name);
}
