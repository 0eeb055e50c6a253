// The stand-in's scene management (see UnityEngine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
    public int buildIndex;
    public GameObject[] GetRootGameObjects() => SceneManager.objects.ToArray();
}

public static class SceneManager
{
    // The build settings: each scene's name and what builds it, in order.
    public static List<(string name, Action build)> scenes = new();
    internal static List<GameObject> objects = new();
    static Scene active;
    static int next = -1;

    public static Scene GetActiveScene() => active;
    public static void LoadScene(int buildIndex) => next = buildIndex;
    /// <summary>
    /// An unknown name gives -1, so nothing loads, and unlike Unity no error is logged.
    /// </summary>
    public static void LoadScene(string name) => next = scenes.FindIndex(s => s.name == name);

    public static void Load()
    {
        if (next >= 0)
        {
            objects.Clear();
            active = new Scene { name = scenes[next].name, buildIndex = next };
            next = -1;
            scenes[active.buildIndex].build();
        }
    }
}
