using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part of the game: registers the scenes, loads Loading, and plays the player's typed
/// commands, passing on taps and the vehicle's contacts. One status line follows each command.
/// </summary>
public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadScene("Loading");
        Console.WriteLine(Status());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length > 0)
            {
                Command(word);
                Console.WriteLine(Status());
            }
        }
    }

    static void Command(string[] word)
    {
        int number;
        float seconds;
        if (word[0] == "tap" && word.Length == 2)
        {
            Tap(word[1]);
        }
        else if (word[0] == "tap" && word.Length == 3 && int.TryParse(word[2], out number))
        {
            Tap(word[1], number);
        }
        else if (word[0] == "wait" && word.Length == 2 && float.TryParse(word[1], out seconds))
        {
            Engine.Run(seconds);
        }
        else if (word[0] == "stay" && word.Length == 3 && float.TryParse(word[2], out seconds))
        {
            Stay(word[1], seconds);
        }
        else if (word[0] == "enter" && word.Length == 2)
        {
            Enter(word[1]);
        }
        else if (word[0] == "hit" && word.Length == 2)
        {
            Hit(word[1]);
        }
        else
        {
            Console.WriteLine("Unknown command: " + string.Join(" ", word));
        }
    }

    /// <summary>
    /// A button press, or a contact: the message goes to every active object of the scene, and the
    /// scripts that have that method take it.
    /// </summary>
    public static void Tap(string method, object value = null)
    {
        foreach (GameObject gameObject in Engine.Objects.ToArray())
        {
            if (gameObject.activeSelf && Engine.Objects.Contains(gameObject))
            {
                gameObject.SendMessage(method, value);
            }
        }
    }

    /// <summary>
    /// The vehicle stays in the trigger of the active object tagged so: OnTriggerStay each frame
    /// while the game runs at full speed, until the time is up or the object is gone.
    /// </summary>
    public static void Stay(string tag, float seconds)
    {
        if (Find(tag) != null)
        {
            Engine.Run(seconds, () =>
            {
                GameObject other = GameObject.FindGameObjectWithTag(tag);
                if (other != null && Time.timeScale >= 1)
                {
                    Tap("OnTriggerStay", other.GetComponent<Collider>());
                }
            });
        }
    }

    public static void Enter(string tag)
    {
        GameObject other = Find(tag);
        if (other != null)
        {
            Tap("OnTriggerEnter", other.GetComponent<Collider>());
        }
    }

    public static void Hit(string tag)
    {
        GameObject other = Find(tag);
        if (other != null)
        {
            Tap("OnCollisionEnter", new Collision(other));
        }
    }

    static GameObject Find(string tag)
    {
        GameObject other = GameObject.FindGameObjectWithTag(tag);
        if (other == null)
        {
            Console.WriteLine("No active object tagged " + tag);
        }
        return other;
    }

    /// <summary>
    /// The scene; its active panels and mission objects; each button's sprite; the timer; levelNum;
    /// what is heard (the mixer's Music level, paused audio); and in Main how many lock images are
    /// shown.
    /// </summary>
    public static string Status()
    {
        string[] missionObjects = { "Fire", "WaterFall", "Victums", "Ambulance_Staff", "Roits" };
        string scene = SceneManager.GetActiveScene().name;
        var shown = Engine.Objects.Where(o => o.activeSelf).ToArray();
        var names = shown.Select(o => o.name).Where(n => n.Contains("Panel") || n.StartsWith("Pick_level_") || n.StartsWith("Drop_Point_")
            || n.StartsWith("Player_") || missionObjects.Contains(n));
        var buttons = shown.Select(o => o.GetComponent<Button>()).Where(b => b != null).Select(b => b.gameObject.name + "=" + b.image.sprite.name);
        var texts = shown.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.gameObject.name + "=" + t.text);
        string status = "[" + scene + "] " + string.Join(" ", names.Concat(buttons).Concat(texts)) + " levelNum=" + PlayerPrefs.GetInt("levelNum", 1);
        SoundManager sound = shown.Select(o => o.GetComponent<SoundManager>()).FirstOrDefault(s => s != null);
        if (sound != null && sound.audio.GetFloat("Music", out float music))
        {
            status += " Music=" + music;
        }
        if (AudioListener.pause)
        {
            status += " audio=paused";
        }
        if (scene == "Main")
        {
            status += " locks=" + shown.Count(o => o.name.StartsWith("Lock_"));
        }
        return status;
    }
}
