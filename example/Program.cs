// The start: does Unity's part and no more. Builds the scene that the scripts expect, runs frames at
// 1/60 s, reads one click a line from standard input (<object> <method> [<argument object>]) and
// prints the screen after the first frames and after each click.
using System;
using System.IO;
using System.Linq;
using Assets._Script.General;
using rensarix.ad;
using rensarix.easy_debug;
using rensarix.loading_circle;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static void Main(string[] args)
    {
        Scene(args.Length > 0 ? args[0] : string.Empty);
        Frames(60);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 1)
            {
                Click(words[0], words[1], words.ElementAtOrDefault(2));
                Print();
            }
        }
    }

    /// <summary>
    /// Builds the scene in a fresh engine; gameId is the ad service's, empty for none.
    /// </summary>
    public static void Scene(string gameId)
    {
        GameObject.all.Clear();
        Engine.coroutines.Clear();
        SceneManager.loadedScene = null;
        New("EventSystem").AddComponent<EventSystem>();
        GameObject canvas = New("Canvas");
        StartPage page = canvas.AddComponent<StartPage>();
        page.Audio = canvas.AddComponent<AudioSource>();
        page.CheckButton = Enum.GetNames(typeof(PageEnum.Pagename)).Skip(1).Select(name => Button(name, canvas)).ToArray();
        page.ImageCheck = new Sprite { name = "check" };
        page.MusicButton = Button("Music", canvas);
        page.MusicImage = new[] { new Sprite { name = "off" }, new Sprite { name = "on" } };
        page.PageObject = new[] { Page("Help", canvas), Page("Shop", canvas), Page("Adv", canvas) };
        New("Version", page.PageObject[0]).AddComponent<Text>();
        GameObject props = New("Props", page.PageObject[1]);
        for (int i = 1; i <= 4; i++)
        {
            New("Props" + i, props).AddComponent<Image>();
        }
        GameObject.Find("Props1").tag = "Adv";
        page.PageObject[2].AddComponent<demo>();
        GameObject title = New("Title", canvas);
        title.AddComponent<Text>();
        page.propsAndTitle = new[] { props, title, Page("Locked", canvas), Page("NotCarried", canvas) };
        New("Ad").AddComponent<Ad_control>().gameId = gameId;
        GameObject loading = New("Loading");
        loading.AddComponent<Loading_circle>().circle = Page("Circle", loading);
        GameObject debug = New("Debug");
        debug.AddComponent<DebugControl>();
        Test test = debug.AddComponent<Test>();
        test.strs = new[] { "hello", "world" };
        test.type = ColorType.warn;
        test.size = 20;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(1f / 60);
        }
    }

    /// <summary>
    /// Selects the argument (else the object), sends it the method, then runs frames enough for
    /// fades and the ad's 10 s timeout to end.
    /// </summary>
    public static void Click(string obj, string method, string argument = null)
    {
        GameObject selected = GameObject.Find(argument ?? obj);
        EventSystem.current.currentSelectedGameObject = selected;
        GameObject.Find(obj).SendMessage(method, selected);
        Frames(700);
    }

    static GameObject New(string name, GameObject parent = null)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform);
        return obj;
    }

    static Button Button(string name, GameObject parent)
    {
        GameObject obj = New(name, parent);
        obj.AddComponent<Image>();
        return obj.AddComponent<Button>();
    }

    // A page fades through its CanvasGroup and is closed at first.
    static GameObject Page(string name, GameObject parent)
    {
        GameObject obj = New(name, parent);
        obj.AddComponent<CanvasGroup>();
        obj.SetActive(false);
        return obj;
    }

    static void Print()
    {
        Console.WriteLine("--- screen");
        foreach (GameObject obj in GameObject.all.Where(g => g.activeInHierarchy))
        {
            CanvasGroup group = obj.GetComponent<CanvasGroup>();
            Text text = obj.GetComponent<Text>();
            Image image = obj.GetComponent<Image>();
            AudioSource audio = obj.GetComponent<AudioSource>();
            Console.WriteLine(obj.name
                + (group != null ? " alpha " + group.alpha : "")
                + (text != null ? $" text \"{text.text}\" size {text.fontSize} {text.color}" : "")
                + (image != null ? $" sprite {image.sprite?.name} {image.color}" : "")
                + (audio != null ? " sound " + (audio.enabled ? "on" : "off") : ""));
        }
        Console.WriteLine("scene loaded: " + SceneManager.loadedScene);
        Console.WriteLine("PlayerPrefs: " + (File.Exists(PlayerPrefs.path) ? string.Join(", ", File.ReadAllLines(PlayerPrefs.path)) : ""));
    }
}
