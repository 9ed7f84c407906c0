using System;
using System.Linq;
using UnityEngine;

// Plays the game as the example does: the example's scenes, the stand-in's host and a player's input.
static class Pond
{
    // Screen pixels, from the bottom-left, of what a player clicks
    public static readonly Vector2 Play = new Vector2(683, 474);
    public static readonly Vector2 Tutorial = new Vector2(683, 404);
    public static readonly Vector2 Credits = new Vector2(683, 334);
    public static readonly Vector2 Exit = new Vector2(683, 264);
    public static readonly Vector2 DaceHouse = new Vector2(649, 43);
    public static readonly Vector2 PerchHouse = new Vector2(157, 272);
    public static readonly Vector2 PikeHouse = new Vector2(1211, 250);
    public static readonly Vector2 ClamHouse = new Vector2(1035, 106);
    public static readonly Vector2 CrayfishHouse = new Vector2(328, 82);
    public static readonly Vector2 OtterHouse = new Vector2(72, 606);
    public static readonly Vector2 QuitCorner = new Vector2(1233, 710);
    public static readonly Vector2 Water = new Vector2(683, 600);

    // The last scene loaded
    public static string scene;

    static Pond()
    {
        Scenes.Register();
        Host.sceneLoaded = name => scene = name;
    }

    // Loads the scene in free play or the tutorial, with the random seed set; its Start comes with the
    // first frame
    public static void Build(string name, bool tutorial = false, int seed = 1)
    {
        GameMode.m_Tutorial = tutorial;
        UnityEngine.Random.seed = seed;
        Host.LoadScene(name);
    }

    // The same, with its first frame run
    public static void Load(string name, bool tutorial = false, int seed = 1)
    {
        Build(name, tutorial, seed);
        Host.Frame();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame();
        }
    }

    // Runs frames until done, at most max; false when it never came
    public static bool Until(Func<bool> done, int max)
    {
        for (int i = 0; i < max; i++)
        {
            if (done())
            {
                return true;
            }
            Host.Frame();
        }
        return done();
    }

    public static void Click(Vector2 pixel)
    {
        Host.SetPointer(pixel.x, pixel.y);
        Host.SetButton(true);
        Host.Frame();
        Host.SetButton(false);
        Host.Frame();
    }

    // Press, move across and release, one frame each
    public static void Drag(float fromX, float toX)
    {
        Host.SetPointer(fromX, 500);
        Host.SetButton(true);
        Host.Frame();
        Host.SetPointer(toX, 500);
        Host.Frame();
        Host.SetButton(false);
        Host.Frame();
    }

    public static void Key(KeyCode key)
    {
        Host.SetKey(key, true);
        Host.Frame();
        Host.SetKey(key, false);
        Host.Frame();
    }

    public static Player player
    {
        get { return Find("Player").GetComponent<Player>(); }
    }

    public static GameObject Find(string tag)
    {
        return GameObject.FindGameObjectWithTag(tag);
    }

    public static T[] All<T>(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Select(obj => obj.GetComponent<T>()).ToArray();
    }

    // An active scene object by name
    public static GameObject Named(string name)
    {
        return Host.Objects().FirstOrDefault(obj => obj.name == name);
    }

    public static string State(string tag)
    {
        return Host.StateOf(Find(tag).GetComponent<Animator>());
    }

    public static string Sprite(string tag)
    {
        return Find(tag).GetComponent<SpriteRenderer>().sprite.name;
    }
}
