// The host: does the engine's part for the game. It registers the build list, loads scenes, runs
// frames with the input that the commands give and prints what the scene shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Experimental.VFX;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public const string Help = "commands: frames N [KEY ...] | look DX DY [N] | click NAME | type digits|phone CHARS | load N";

    public static bool quit { get { return Application.quitRequested; } }

    public static void Start(int scene = 0)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        Engine.scenes = Scenes.buildList;
        Engine.Load(scene);
    }

    public static void Frames(int count, params KeyCode[] keys)
    {
        Look(0, 0, count, keys);
    }

    public static void Look(float mouseX, float mouseY, int count = 1, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(keys, mouseX, mouseY);
    }

    // Runs one command; returns what it has to say beside the state, or null.
    public static string Do(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return null;
            case "frames":
                Frames(int.Parse(words[1]), words.Skip(2).Select(key => Enum.Parse<KeyCode>(key, true)).ToArray());
                Frames(1);
                return null;
            case "look":
                Look(float.Parse(words[1]), float.Parse(words[2]), words.Length > 3 ? int.Parse(words[3]) : 1);
                return null;
            case "click":
                string name = string.Join(" ", words.Skip(1));
                Button button = Engine.objects.Where(o => o.activeInHierarchy && o.name == name)
                    .Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.enabled);
                if (button == null)
                    return "no enabled button " + name;
                button.onClick.Invoke();
                Frames(1);
                return null;
            case "type":
                TMP_InputValidator validator = words[1] == "phone" ? new TMP_PhoneNumberValidator() : new TMP_DigitValidator();
                string text = "";
                int caret = 0;
                foreach (char ch in words[2])
                    validator.Validate(ref text, ref caret, ch);
                return "text \"" + text + "\" caret " + caret;
            case "load":
                Engine.Load(int.Parse(words[1]));
                Frames(1);
                return null;
            default:
                return Help;
        }
    }

    public static string State()
    {
        List<string> lines = new List<string>
        {
            "scene " + SceneManager.GetActiveScene().buildIndex + " | timeScale " + Time.timeScale + " | cursor " + Cursor.lockState + (Cursor.visible ? " shown" : " hidden"),
        };
        GameObject player = GameObject.Find("Player");
        Camera camera = Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.isActiveAndEnabled);
        Weapon weapon = Engine.objects.Select(o => o.GetComponent<Weapon>()).FirstOrDefault(w => w != null);
        if (player != null)
            lines.Add("player " + player.transform.position + " heading " + player.transform.eulerAngles.y.ToString("F0")
                + (camera == null ? "" : " | camera pitch " + Signed(camera.transform.eulerAngles.x) + " fov " + camera.fieldOfView)
                + (weapon == null ? "" : " | weapon " + weapon.weaponType));
        List<string> on = new List<string>();
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            if (o.GetComponent<Text>() is Text text)
                lines.Add(o.name + ": \"" + text.text + "\"");
            if (o.GetComponent<Slider>() is Slider slider)
                lines.Add(o.name + ": " + slider.value.ToString("F3"));
            if (o.GetComponent<Button>() is Button button)
                lines.Add("[" + o.name + "]" + (button.enabled ? "" : " disabled"));
            if (o.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying)
                on.Add(o.name + " sound x" + audio.pitch);
            if (o.GetComponent<VisualEffect>() is VisualEffect effect && effect.isPlaying)
                on.Add(o.name + " effect");
            if (o.GetComponent<Halo>() is Halo halo && halo.enabled)
                on.Add(o.name + " halo");
            if (o.GetComponent<Image>() is Image image && image.sprite != null)
                on.Add(o.name + " " + image.sprite.name);
            if (o.GetComponent<Animator>() is Animator animator)
                on.AddRange(animator.bools.Where(b => b.Value).Select(b => o.name + " " + b.Key));
        }
        lines.Add("on: " + string.Join(", ", on));
        return string.Join(Environment.NewLine, lines);
    }

    static string Signed(float degrees)
    {
        return (degrees > 180 ? degrees - 360 : degrees).ToString("F0");
    }
}
