// The host's part of Unity: loads a scene built in code, runs frames, input, contacts, clicks and
// context-menu calls on commands read from standard input, and prints what the scene shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static System.FormattableString;

public static class Host
{
    public static int Main(string[] args)
    {
        // With no argument FirstOrDefault gives null, which Start finds in no scene list, so a
        // missing name and an unknown name both exit with 1.
        if(!Start(args.FirstOrDefault()))
        {
            Console.WriteLine("error: give a scene: basics, sequences or game");
            return 1;
        }
        string line;
        // Stops at the end of input, or once a frame has set Engine.quit through Application.Quit.
        while(!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string output = Run(line);
            if(output != "")
                Console.WriteLine(output);
        }
        return 0;
    }

    public static bool Start(string scene)
    {
        // Register rebuilds the build list and quit is cleared, so Start can be called again for a
        // fresh run.
        Scenes.Register();
        Engine.quit = false;
        int index = Array.IndexOf(Scenes.names, scene);
        if(index >= 0)
            Engine.Load(index);
        return index >= 0;
    }

    // Runs one command; returns what it prints
    public static string Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // The key joins the command word and its word count, so "hold space 5" becomes
            // "hold3". A known word with the wrong number of words, or an empty line (key "0"),
            // falls to the unknown-command error.
            switch(w.FirstOrDefault() + w.Length)
            {
                case "frames2": return Frames(Number(w[1]), null);
                case "hold3": return Frames(Number(w[2]), Key(w[1]));
                // One frame in which each of the two active objects gets OnCollisionEnter2D with
                // the other.
                case "hit3": return Frames(1, null, Find(w[1]), Find(w[2]));
                case "click2":
                    // Run for its check alone: an inactive button, like RestartButton as the game
                    // scene builds it, fails as no active object before the click table is read.
                    Find(w[1]);
                    if(!Scenes.clicks.TryGetValue(w[1], out var click))
                        throw new Mistake(w[1] + " is not a button");
                    click();
                    return Frames(1, null);
                case "menu2":
                    // Calls every ContextMenu method on every script of the object, and runs no
                    // frame.
                    foreach(var c in Find(w[1]).GetComponents<MonoBehaviour>())
                        foreach(var m in c.GetType().GetMethods().Where(m => m.IsDefined(typeof(ContextMenuAttribute), false)))
                            m.Invoke(c, null);
                    return "";
                case "show1": return string.Join("\n", Engine.objects.Where(g => g.activeInHierarchy).Select(Show));
            }
            throw new Mistake("unknown command: " + line);
        }
        catch(Mistake e)
        {
            // Only Mistake becomes an "error:" line; any other exception, such as one from a
            // context-menu method, passes out of Run.
            return "error: " + e.Message;
        }
    }

    private static string Frames(int count, KeyCode? key, GameObject a = null, GameObject b = null)
    {
        // Stops early once a frame quits; the frames left are dropped and the command prints
        // "quit".
        for(int i = 0; i < count && !Engine.quit; i++)
            Engine.Frame(key, a, b);
        return Engine.quit ? "quit" : "";
    }

    /// <summary>
    /// Zero is allowed and runs no frame; negative or non-integer counts are errors.
    /// </summary>
    private static int Number(string s) => int.TryParse(s, out int n) && n >= 0 ? n : throw new Mistake("not a number of frames: " + s);
    private static KeyCode Key(string s) => s == "space" ? KeyCode.Space : s == "mouse" ? KeyCode.Mouse0 : s == "escape" ? KeyCode.Escape : throw new Mistake("no key " + s);
    /// <summary>
    /// With duplicate names the first active object in scene order wins; inactive ones are skipped.
    /// </summary>
    private static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? throw new Mistake("no active object " + name);

    private static string Show(GameObject g)
    {
        var sprite = g.GetComponent<SpriteRenderer>()?.sprite;
        var text = g.GetComponent<Text>();
        var image = g.GetComponent<Image>();
        var particles = g.GetComponent<ParticleSystem>();
        return $"{g.name} pos={Show(g.transform.position)} rot={Show(g.transform.eulerAngles)} scale={Show(g.transform.localScale)}"
            + (sprite == null ? "" : " sprite=" + sprite.name)
            + (text == null ? "" : $" text=\"{text.text}\"")
            + (image == null ? "" : " alpha=" + Show(image.color.a))
            + (particles == null ? "" : " particles=" + (particles.isPlaying ? "on" : "off"));
    }

    private static string Show(Vector3 v) => $"({Show(v.x)}, {Show(v.y)}, {Show(v.z)})";
    // Rounded first, so that no -0.00 shows
    private static string Show(float f) => Invariant($"{MathF.Round(f, 2) + 0f:F2}");

    private class Mistake(string message) : Exception(message) { }
}
