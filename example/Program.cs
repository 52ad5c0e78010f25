/*
 * Drives the game's screens from a console. Main hooks scene loading to Scenes.Build before
 * loading the garage, then sends each non-blank input line to Do and prints the state with Print.
 * Do either runs frames, sets a dropdown, or presses a button by calling its EventTrigger pointer
 * handlers and onClick. Shown collects components under the active scene's root objects, so both
 * Do and Print only see objects of the current scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: a console host doing Unity's part. It builds the scenes, then reads commands from standard
/// input: a button's name clicks it, "NAME down" / "NAME up" holds and lets go, a number runs that many
/// frames, "DROPDOWN VALUE" sets a dropdown. After each line it prints the screen.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        // Subscribing before the first LoadScene means the garage is built through the same
        // handler as every later scene.
        SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
        SceneManager.LoadScene(GameMgr.Instance.garageName);
        // The loaded scene gets one frame to run before anything is printed.
        Engine.RunFrames(1);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Blank or space-only lines are skipped and print nothing.
            if (line.Trim().Length > 0)
            {
                Do(line.Trim().Split(' '));
                Print();
            }
        }
    }

    static List<T> Shown<T>() where T : Component
    {
        // GetComponentsInChildren without includeInactive skips inactive objects, so hidden panels
        // and their buttons are neither pressed nor printed.
        return SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(g => g.GetComponentsInChildren<T>()).ToList();
    }

    static void Do(string[] words)
    {
        int n;
        // A lone integer such as "5" runs five frames and presses nothing.
        if (words.Length == 1 && int.TryParse(words[0], out n))
        {
            Engine.RunFrames(n);
            return;
        }
        // A dropdown name followed by an integer sets that value; with a non-numeric second word
        // the line falls through to the button lookup.
        Dropdown drop = Shown<Dropdown>().FirstOrDefault(d => d.name == words[0]);
        if (drop != null && words.Length == 2 && int.TryParse(words[1], out n))
        {
            drop.value = n;
            Engine.RunFrames(1);
            return;
        }
        // The topmost panel is the last one drawn.
        List<Button> buttons = Shown<Button>().Where(b => b.name == words[0]).ToList();
        // The last interactable match wins; if none is interactable, the last match is still used,
        // so "down" and "up" reach it even though a click would not.
        Button button = buttons.LastOrDefault(b => b.interactable) ?? buttons.LastOrDefault();
        if (button == null)
        {
            Console.WriteLine("no such button or command: " + string.Join(" ", words));
            return;
        }
        // Words past the second are ignored. A second word other than "down" or "up" sends both
        // pointer events but no click.
        string how = words.Length > 1 ? words[1] : "click";
        EventTrigger trigger = button.GetComponent<EventTrigger>();
        // A plain click sends pointer down, then pointer up, then onClick, so hold-style listeners
        // see a whole press before the click runs.
        if (trigger != null && how != "up")
            trigger.OnPointerDown(new PointerEventData());
        if (trigger != null && how != "down")
            trigger.OnPointerUp(new PointerEventData());
        if (how == "click" && button.interactable)
            button.onClick.Invoke();
        Engine.RunFrames(1);
    }

    static void Print()
    {
        // "(paused)" shows only when Time.timeScale is exactly zero.
        Console.WriteLine("== " + SceneManager.GetActiveScene().name + (Time.timeScale == 0 ? " (paused)" : ""));
        foreach (ViewMono view in Shown<ViewMono>())
        {
            List<string> parts = new List<string>();
            parts.AddRange(view.GetComponentsInChildren<Text>().Select(t => t.name + "=" + t.text));
            parts.AddRange(view.GetComponentsInChildren<Dropdown>().Select(d => d.name + "=" + d.value));
            // Images are listed by name only when they are neither a button's image nor the view's
            // own background image.
            parts.AddRange(view.GetComponentsInChildren<Image>().Where(i => i.GetComponent<Button>() == null && i != view.GetComponent<Image>()).Select(i => i.name));
            parts.AddRange(view.GetComponentsInChildren<Button>().Where(b => b.interactable).Select(b => "[" + b.name + "]"));
            Console.WriteLine(view.GetType().Name + ": " + string.Join(" ", parts));
        }
        SoundManager sound = SoundManager.Instance;
        // Music names its clip only while it is playing; the sound effect names whatever clip is
        // loaded, playing or not.
        string audio = " music=" + (sound.musicAudioCSource.isPlaying ? sound.musicAudioCSource.clip.name : "off")
            + " sound=" + (sound.audioSource.clip ? sound.audioSource.clip.name : "none") + (SetManager.Instance.SoundMute ? " muted" : "");
        // The garage line ends the print; a race line is printed only when GameMgr has a player
        // car.
        if (SceneManager.GetActiveScene().name == GameMgr.Instance.garageName)
        {
            PlayShare car = Shown<PlayShare>().FirstOrDefault();
            Console.WriteLine("garage: car=" + (car ? car.name : "none") + " map=" + MapManager.Instance.currentMap.Id + " mode=" + MapManager.Instance.currentMap.type
                + audio + (car ? " colour " + car.bodyMaterial.GetColor("_DiffuseColor") : ""));
            return;
        }
        LineCarControl player = GameMgr.Instance.lineCarControl;
        if (!player)
            return;
        Vector3 pos = player.transform.position;
        PoliceCar police = Shown<PoliceCar>().FirstOrDefault();
        // The police figure is the police car's z minus the player's z, so a positive number means
        // it is ahead.
        Console.WriteLine("race: state=" + GameMgr.Instance.GameState + " x=" + pos.x.ToString("F2") + " z=" + pos.z.ToString("F2") + " nitro=" + player.full.ToString("F1")
            + " camera=" + Camera.main.transform.parent.name + " police=" + (police ? (police.transform.position.z - pos.z).ToString("F1") : "none") + audio);
        // Each traffic car prints as its x and its z relative to the player, for example "
        // 1.75/42.0".
        Console.WriteLine("traffic:" + string.Concat(Shown<CarAI>().Select(c => " " + c.transform.position.x.ToString("F2") + "/" + (c.transform.position.z - pos.z).ToString("F1"))));
    }
}
