// Plays the game on a 1366 x 768 screen: opens the intro, then reads commands, one a line, until the
// input ends or the game quits (see the README).
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Builders must be registered first: LoadScene looks the name up and, finding nothing,
        // prints "no scene named Intro" and loads nothing.
        Scenes.Register();
        // Set before the first load so that the Intro scene is reported too, along with every
        // later scene the game loads.
        Host.sceneLoaded = name => Console.WriteLine("scene " + name);
        Host.LoadScene("Intro");
        string line;
        // quit is tested before each read, so once the game quits the rest of the input is left
        // unread; end of input (a null line) also ends the loop.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces give no empty words, and a blank or all-space line has no words, so
            // it is skipped without a message.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0 && !Run(words))
            {
                Console.WriteLine("can't read: " + line);
            }
        }
        if (Host.quit)
        {
            Console.WriteLine("quit");
        }
    }

    static bool Run(string[] words)
    {
        float x = 0;
        float y = 0;
        // Parsed once for the three pointer commands, which need exactly three words; the
        // invariant culture makes "12.5" read the same on any machine. For "click 683 384", x is
        // 683, y is 384 and point is true; for "click 683" or "click a 384", point is false and
        // those commands return false.
        bool point = words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
        int frames;
        KeyCode key;
        switch (words[0])
        {
            case "wait":
                // "wait 0" is accepted and runs no frame, while a negative or non-numeric count is
                // refused.
                if (words.Length != 2 || !int.TryParse(words[1], out frames) || frames < 0)
                {
                    return false;
                }
                Frames(frames);
                return true;
            case "click":
                if (!point)
                {
                    return false;
                }
                Host.SetPointer(x, y);
                // The button is down for one frame, then up for one: Frame copies the button state
                // into the previous-frame state at its end, so the game sees a press and a release
                // in two successive frames.
                Host.SetButton(true);
                Frames(1);
                Host.SetButton(false);
                Frames(1);
                return true;
            case "press":
                if (!point)
                {
                    return false;
                }
                // The button stays down, so later "move" lines drag until a "release".
                Host.SetPointer(x, y);
                Host.SetButton(true);
                Frames(1);
                return true;
            case "move":
                if (!point)
                {
                    return false;
                }
                Host.SetPointer(x, y);
                Frames(1);
                return true;
            case "release":
                if (words.Length != 1)
                {
                    return false;
                }
                Host.SetButton(false);
                Frames(1);
                return true;
            case "key":
                // TryParse ignores case and also accepts numeric strings such as "9999"; IsDefined
                // refuses numbers that name no KeyCode.
                if (words.Length != 2 || !Enum.TryParse(words[1], true, out key) || !Enum.IsDefined(key))
                {
                    return false;
                }
                Host.SetKey(key, true);
                Frames(1);
                Host.SetKey(key, false);
                Frames(1);
                return true;
            case "show":
                if (words.Length != 1)
                {
                    return false;
                }
                Show();
                return true;
        }
        // An unknown command word falls through to here, and Main reports the line.
        return false;
    }

    //Frames of 0.02 s, until the game quits
    static void Frames(int count)
    {
        // Stops early if the game quits part way, so the frames left over are dropped.
        for (int i = 0; i < count && !Host.quit; i++)
        {
            Host.Frame();
        }
    }

    //A line per active object, in order
    static void Show()
    {
        foreach (GameObject obj in Host.Objects())
        {
            StringBuilder line = new StringBuilder(obj.name);
            Vector3 position = obj.transform.position;
            Vector3 scale = obj.transform.localScale;
            line.Append(" tag=" + obj.tag + " pos=(" + Number(position.x) + ", " + Number(position.y) + ") scale=(" + Number(scale.x) + ", " + Number(scale.y) + ")");
            SpriteRenderer spriteRenderer = obj.GetComponent<SpriteRenderer>();
            if (spriteRenderer)
            {
                if (spriteRenderer.sprite)
                {
                    line.Append(" sprite=" + spriteRenderer.sprite.name);
                }
                line.Append(" alpha=" + Number(spriteRenderer.color.a));
            }
            Animator animator = obj.GetComponent<Animator>();
            // An empty state means the animator has not played anything yet, so no anim field is
            // printed.
            if (animator && Host.StateOf(animator) != "")
            {
                line.Append(" anim=" + Host.StateOf(animator));
            }
            TextMesh text = obj.GetComponent<TextMesh>();
            if (text)
            {
                // Appending "" turns a null text into an empty one; newlines are escaped so each
                // object stays on one output line.
                line.Append(" text=\"" + (text.text + "").Replace("\n", "\\n") + "\"");
            }
            AudioSource audio = obj.GetComponent<AudioSource>();
            if (audio && audio.clip)
            {
                line.Append(" clip=" + audio.clip.name);
            }
            Renderer renderer = obj.GetComponent<Renderer>();
            if (renderer)
            {
                // The material's float properties; a renderer without a material gives none.
                foreach (var pair in Host.FloatsOf(renderer))
                {
                    line.Append(" " + pair.Key + "=" + Number(pair.Value));
                }
            }
            Console.WriteLine(line);
        }
    }

    static string Number(float value)
    {
        // One decimal with a dot separator, so 13.66 prints as "13.7" and -371.3588 as "-371.4".
        return value.ToString("0.0", CultureInfo.InvariantCulture);
    }
}
