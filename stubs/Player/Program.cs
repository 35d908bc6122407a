// The start: a stand-in for Unity's player on an Android phone. It registers the scenes and the
// prefab (Scenes.cs), loads the first scene, and reads one command a line from standard input,
// running frames of the player loop for it and printing what happened.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Unlike Unity, where Application.persistentDataPath is read-only and chosen by the
        // platform, the player here sets it: the first argument, else the PLAYER_DATA variable,
        // else a blocks folder under local application data.
        Application.persistentDataPath = args.FirstOrDefault() ?? Environment.GetEnvironmentVariable("PLAYER_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "blocks");
        Directory.CreateDirectory(Application.persistentDataPath);
        Console.WriteLine("Saved data: " + Application.persistentDataPath);
        Scenes.Register();
        Engine.Launch("GameOver");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
    }

    public static void Run(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        void Touch(TouchPhase phase)
        {
            Input.SetTouch(phase, new Vector2(Number(1), Number(2)));
            Engine.Frame();
        }
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "wait": Engine.Run(Number(1)); break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                Engine.Frame();
                break;
            case "click":
                Input.PressMouse();
                Engine.Frame();
                break;
            case "tap":
                Touch(TouchPhase.Began);
                Touch(TouchPhase.Ended);
                break;
            case "hold":
                Touch(TouchPhase.Began);
                for (int i = 0; i < Math.Round(Number(3) * 60); i++) Touch(TouchPhase.Stationary);
                Touch(TouchPhase.Ended);
                break;
            case "press":
                Engine.Begin();
                var name = words[1].Split('.');
                var target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == name[0]);
                if (target == null) Console.WriteLine($"no {name[0]} in this scene");
                else Engine.Send(target, name[1]);
                Engine.Frame();
                break;
            case "background":
                Engine.Begin();
                Engine.Broadcast("OnApplicationPause", true);
                Engine.Broadcast("OnApplicationPause", false);
                Engine.Frame();
                break;
            case "show":
                Engine.Begin();
                Show();
                break;
            default: Console.WriteLine("unknown command: " + command); break;
        }
    }

    static void Show()
    {
        Console.WriteLine("scene: " + Engine.SceneName);
        var next = UnityEngine.Object.FindObjectOfType<NextBlock>();
        if (next != null)
        {
            for (int y = Game.gridHeight - 1; y >= 2; y--)
                Console.WriteLine(string.Concat(Enumerable.Range(0, Game.gridWidth).Select(x => Game.grid[x, y] == null ? "    ." : $" {Game.grid[x, y].type,2}:{Game.grid[x, y].colorType}")));
            Console.WriteLine("next: " + (next.isVisible ? $"{next.type}:{next.colorType}" : "hidden"));
        }
        foreach (var c in UnityEngine.Object.FindObjectsOfType<Component>())
        {
            if (c.GetComponent<Block>() != null || !Visible(c.transform)) continue;
            var shown = c is Text text && text.enabled ? text.text : c is TextMesh mesh ? mesh.text
                : c is Image image && image.enabled && image.sprite != null ? $"[{image.sprite.name}]"
                : c is AudioSource source && source.clip != null ? $"<{source.clip.name}{(source.mute ? ", muted" : "")}>" : "";
            if (shown != "") Console.WriteLine($"{c.name}: {shown}");
        }
    }

    // Nothing under a disabled Canvas or a transparent CanvasGroup is seen.
    static bool Visible(Transform t) => t == null || t.GetComponent<Canvas>()?.enabled != false
        && (t.GetComponent<CanvasGroup>()?.alpha ?? 1) > 0 && Visible(t.parent);
}
