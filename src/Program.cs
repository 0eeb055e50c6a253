// The host, in place of the editor's scenes and the keyboard: each typed line is a frame.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Boot();
        for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
        {
            Play(line);
            var scene = SceneManager.GetActiveScene();
            Console.WriteLine(scene.name + ": " + string.Join(", ", scene.GetRootGameObjects()
                .Select(o => $"{o.name} ({o.transform.position.x:F2}, {o.transform.position.y:F2})")));
        }
    }

    public static void Boot()
    {
        SceneManager.scenes = new() { ("titulo", () => new GameObject("titulo").AddComponent<tituloScript>()),
            ("nivel1", () => { }), ("nivel2", () => { }), ("fin", () => new GameObject("fin")) };
        Application.isPlaying = true;
        SceneManager.LoadScene(0);
        SceneManager.Load();
    }

    public static void Play(string line)
    {
        var keys = line.TrimEnd("0123456789".ToCharArray());
        var frames = keys == line ? 1 : int.Parse(line[keys.Length..]);
        for (int i = 0; i < frames && Application.isPlaying; i++)
        {
            Input.horizontal = keys.Contains('a') ? -1 : keys.Contains('d') ? 1 : 0;
            Input.keysDown = i == 0 ? keys : "";
            PlayerLoop.Frame();
        }
    }
}
