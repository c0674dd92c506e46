/*
 * Sets up a fresh, repeatable run before each derived test. The constructor registers scenes,
 * routes host output to Log, points prefs at a file named after the test class and clears it,
 * empties recorded exceptions, seeds the random generator and resets the time scale. The helpers
 * then run command strings, find objects by name and read their UI texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes from a fresh PlayerPrefs file and a fixed random seed, and fails
// when a script threw.
public abstract class SceneTest : IDisposable
{
    protected readonly List<string> Log = new List<string>();

    protected SceneTest()
    {
        Scenes.RegisterAll();
        Host.Output = Log.Add;
        Host.PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + GetType().Name + ".txt");
        Host.ClearPrefs();
        Host.Exceptions.Clear();
        // A fixed seed makes random outcomes repeat, which the tests' exact counts depend on.
        UnityEngine.Random.InitState(1);
        Time.timeScale = 1;
    }

    protected static void Start(string scene) => Host.LoadScene(scene);

    protected static void Do(params string[] commands)
    {
        foreach (string c in commands)
            Commands.Execute(c);
    }

    protected static GameObject Obj(string name) => Host.Find(name);

    protected static string Text(string name) => Obj(name).GetComponent<UnityEngine.UI.Text>().text;

    protected static void Prefs(params (string key, int value)[] prefs)
    {
        foreach (var p in prefs)
            PlayerPrefs.SetInt(p.key, p.value);
    }

    public void Dispose() => Assert.Empty(Host.Exceptions);
}
