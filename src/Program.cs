// The host, in place of the editor's scenes and the keyboard: each typed line is a frame.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// The level builders pass this template to john and to the enemy as bulletPrefab; it is not in
    /// the object list, so it gets no frame messages or physics of its own.
    /// </summary>
    static GameObject bullet;

    public static void Main()
    {
        Boot();
        // The loop ends when input runs out or when Application.Quit clears isPlaying.
        for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
        {
            Play(line);
            var scene = SceneManager.GetActiveScene();
            Console.WriteLine(scene.name + ": " + string.Join(", ", scene.GetRootGameObjects()
                .Select(o => $"{o.name} ({o.transform.position.x:F2}, {o.transform.position.y:F2})")));
        }
    }

    // Made before the first scene loads, the prefab is in no scene.
    public static void Boot()
    {
        bullet = Box("bullet", 0, 0, 0.02f, 0.02f, true);
        bullet.AddComponent<Rigidbody2D>().gravityScale = 0;
        var shot = bullet.AddComponent<bulletScript>();
        shot.Speed = 2;
        shot.Sound = new AudioClip { name = "shot" };
        SceneManager.scenes = new() { ("titulo", () => new GameObject("titulo").AddComponent<tituloScript>()),
            ("nivel1", Nivel<findenivel>), ("nivel2", Nivel<FinDeNivel1>), ("fin", () => new GameObject("fin")) };
        // This is set again because quitting clears it and Boot can run more than once;
        // LoadScene(0) only records the index, and Load then builds the title at once, so the
        // first frame already has its objects.
        Application.isPlaying = true;
        SceneManager.LoadScene(0);
        SceneManager.Load();
    }

    public static void Play(string line)
    {
        // Trailing digits give a frame count: "d10" holds d for 10 frames, "40" presses nothing
        // for 40 frames, and a line without digits, even an empty one, runs a single frame.
        var keys = line.TrimEnd("0123456789".ToCharArray());
        var frames = keys == line ? 1 : int.Parse(line[keys.Length..]);
        for (int i = 0; i < frames && Application.isPlaying; i++)
        {
            Input.horizontal = keys.Contains('a') ? -1 : keys.Contains('d') ? 1 : 0;
            // Letters count as freshly pressed only in the first frame, while a or d keep the axis
            // held in every frame.
            Input.keysDown = i == 0 ? keys : "";
            PlayerLoop.Frame();
        }
    }

    static void Nivel<T>() where T : MonoBehaviour, new()
    {
        // The ground runs from x -1 to 3 with its top at 0, so walking off either end drops john
        // onto the wide caidas trigger below.
        Box("ground", 1, -0.1f, 4, 0.2f);
        Box("caidas", 1, -3, 40, 1, true).AddComponent<caidas>();
        Box("exit", 2.5f, 0.5f, 0.2f, 1, true).AddComponent<T>();
        // At y 0.08 and height 0.16, john's bottom rests on the ground's top at 0.
        var john = Box("john", 0, 0.08f, 0.16f, 0.16f);
        john.AddComponent<Rigidbody2D>();
        john.AddComponent<Animator>().events = new() { ["hurt"] = "noHit", ["Loose"] = "GameOver" };
        var move = john.AddComponent<johnmove>();
        move.bulletPrefab = bullet;
        move.Sound = new AudioClip { name = "hurt" };
        move.JumpForce = 150;
        move.Life = Enumerable.Range(0, 5).Select(i => new GameObject("life" + i).AddComponent<LifeScript>().gameObject).ToArray();
        var enemy = Box("enemy", 1.5f, 0.08f, 0.16f, 0.16f);
        enemy.AddComponent<Animator>();
        var shooter = enemy.AddComponent<enemyscript>();
        shooter.John = john;
        shooter.bulletPrefab = bullet;
        var camera = new GameObject("camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<camerascript>().john = john;
    }

    static GameObject Box(string name, float x, float y, float width, float height, bool trigger = false)
    {
        var box = new GameObject(name) { transform = { position = new Vector3(x, y, 0) } };
        var collider = box.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = trigger;
        return box;
    }
}
