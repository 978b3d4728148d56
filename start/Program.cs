// The start: plays the engine's part for the front-end menu scene, and no more. It builds the
// scene with the game's own components, reads button names typed one per line ("1".."4", "ESC",
// "G", ...), runs a frame for each, ends the transition's animation as Unity's animation event
// would (transition.finishTrans), and prints what the screen shows.
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class MenuScene
{
    /// <summary>The menu scene: Steam start, sounds, music, the transition and the menu with its panels.</summary>
    public static mainMenu Build()
    {
        mainMenu menu = null;
        Host.SetScenes("menu", "intro");
        Host.Build("menu", () =>
        {
            new GameObject("gameInit").AddComponent<gameInit>();
            Basics();
            menu = new GameObject("menu").AddComponent<mainMenu>();
            menu.hypothesisSelect = Panel("hypothesisSelect", menu);
            menu.options = Panel("options", menu);
            menu.quittingMarker = Panel("quittingMarker", menu);
            menu.formatUI = Panel("formatUI", menu);
            menu.startBtn = Panel("startBtn", menu).AddComponent<Image>();
            menu.startBtn.gameObject.SetActive(true);
            menu.cont = new Sprite { name = "cont" };
        });
        return menu;
    }

    /// <summary>What every scene has: the sound cues, the music player and the transition.</summary>
    public static void Basics()
    {
        var sound = new GameObject("soundManager");
        sound.AddComponent<AudioSource>();
        soundManager cues = sound.AddComponent<soundManager>();
        cues.pause = new AudioClip { name = "pause" };
        cues.hStartSting = new AudioClip { name = "hStartSting" };
        var music = new GameObject("music");
        music.AddComponent<AudioSource>();
        music.AddComponent<musicManager>().type = global::music.songTypes.custom;
        var fade = new GameObject("transition");
        fade.AddComponent<Animator>();
        fade.AddComponent<transition>();
    }

    static GameObject Panel(string name, Component parent)
    {
        var panel = new GameObject(name);
        panel.transform.SetParent(parent.transform);
        panel.SetActive(false);
        return panel;
    }

    /// <summary>Ends the transition's animation if one was started, as its animation event does.</summary>
    public static void EndTransition()
    {
        Animator anim = transition.instance.anim;
        string[] fired = new[] { "a", "nxS", "lt" }.Where(anim.GetBool).ToArray();
        if (fired.Length == 0) return;
        foreach (string trigger in fired) anim.ResetTrigger(trigger);
        transition.instance.finishTrans();
        Host.Frame();
    }
}

public static class Program
{
    public static void Main()
    {
        Host.Reset();
        mainMenu menu = MenuScene.Build();
        Host.Frame();
        Show(menu);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Host.Tap(line.Trim());
            if (transition.instance != null) MenuScene.EndTransition();
            Show(menu);
        }
    }

    static void Show(mainMenu menu)
    {
        string scene = "scene " + SceneManager.GetActiveScene().name;
        if (menu == null)
        {
            Console.WriteLine(scene);
            return;
        }
        string open = string.Join(",", menu.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf && t != menu.startBtn.transform).Select(t => t.name));
        string loading = transition.instance.NEXT == null ? "" : " | loading " + transition.instance.NEXT;
        Console.WriteLine($"{scene} | mode {menu.mode} | open [{open}] | start button {(menu.startBtn.sprite == menu.cont ? "continue" : "new game")}{loading}");
    }
}
