using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a reset state in one of the example's scenes, and reads what the player sees.
/// </summary>
static class Game
{
    public static void Load(string scene, int level = 0)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.pause = false;
        GamePlay.NextLevel = false;
        PlayerPrefs.SetInt("Level_num", level);
        Scenes.Register();
        SceneManager.LoadScene(scene);
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static bool Shown(string name)
    {
        return Engine.Objects.Any(o => o.name == name && o.activeSelf);
    }

    public static string[] ShownStartingWith(string prefix)
    {
        return Engine.Objects.Where(o => o.activeSelf && o.name.StartsWith(prefix)).Select(o => o.name).ToArray();
    }

    public static T Get<T>()
    {
        return Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    public static RigidbodyConstraints Vehicle { get { return Get<Rigidbody>().constraints; } }

    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>
    /// Stays at the level's pickup until it is taken, then enters the drop point.
    /// </summary>
    public static void PickUpAndDrop()
    {
        Program.Stay("PickPassenger", 2.04f);
        Program.Enter("DropPassenger");
    }

    public static void AssertFacing(float x, float z, Component component)
    {
        Assert.Equal(x, component.transform.forward.x, 3);
        Assert.Equal(z, component.transform.forward.z, 3);
    }
}
