using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: loads scene 0, runs frames at 60 a second and delivers the commands' input.
/// </summary>
public static class Host
{
    public const float Frame = 1f / 60f;

    public static void Start(int scene = 0)
    {
        EngineLoop.Reset();
        EngineLoop.BuildScene = Scenes.Build;
        EngineLoop.LoadScene(scene);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string path = words.Length > 1 ? words[1] : "";
        // As in Unity, input reaches a new scene's objects after their Start.
        EngineLoop.StartPending();
        switch (words[0])
        {
            case "wait":
                for (int i = (int)Math.Round(Number(path) * 60); i > 0 && !EngineLoop.QuitRequested; i--) EngineLoop.RunFrame(Frame);
                return;
            case "click":
                Click(path);
                break;
            case "key":
                Input.SetKeyDown(Enum.Parse<KeyCode>(path));
                EngineLoop.RunFrame(Frame);
                Input.SetKeyUp(Enum.Parse<KeyCode>(path));
                break;
            case "touch":
                Input.SetTouch();
                break;
            case "enter":
                GameObject zone = GameObject.Find(path);
                if (zone == null || !EngineLoop.SendTrigger(zone, ChosenCar().GetComponent<Collider>())) Say(path + ": no active trigger");
                break;
            case "crash":
                EngineLoop.SendCollision(ChosenCar(), new Collision());
                break;
            case "move":
                Found(path).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "show":
                Show(Found(path).transform, path);
                return;
            case "prefs":
                foreach (var pref in PlayerPrefs.All) Say(pref.Key + " = " + pref.Value);
                return;
            case "scene":
                Say("scene " + Application.loadedLevel + ": " + string.Join(", ", EngineLoop.Objects.Where(o => o.transform.parent == null).Select(o => o.name)));
                return;
            default:
                Say("unknown command: " + words[0]);
                return;
        }
        EngineLoop.RunFrame(Frame);
    }

    /// <summary>The car that the level placed: CarToPoint's car at the chosen index.</summary>
    public static GameObject ChosenCar()
    {
        GameObject settings = GameObject.Find("GAME_SETTINGS");
        if (settings == null) throw new InvalidOperationException("no level is loaded");
        return settings.GetComponent<CarToPoint>().Car[CarMananger.Instance.index];
    }

    static void Click(string path)
    {
        GameObject go = GameObject.Find(path);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (go == null) Say(path + ": " + (EngineLoop.Find(path, true) == null ? "not found" : "not active"));
        else if (button == null) Say(path + ": no button");
        else if (!button.Press()) Say(path + ": not interactable");
    }

    static void Show(Transform t, string path)
    {
        GameObject go = t.gameObject;
        var parts = new List<string> { go.activeSelf ? "active" : "inactive" };
        if (t.position.x != 0 || t.position.y != 0 || t.position.z != 0) parts.Add("at " + t.position);
        Text text = go.GetComponent<Text>();
        if (text != null) parts.Add("text \"" + text.text + "\"");
        Button button = go.GetComponent<Button>();
        if (button != null) parts.Add(button.interactable ? "button" : "button not interactable");
        Slider slider = go.GetComponent<Slider>();
        if (slider != null) parts.Add("slider " + slider.value);
        Image image = go.GetComponent<Image>();
        if (image != null) parts.Add("image fill " + image.fillAmount + " " + image.color);
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        if (group != null) parts.Add("alpha " + group.alpha + (group.interactable ? "" : " not interactable"));
        Say(path + ": " + string.Join(", ", parts));
        foreach (Transform child in t) Show(child, path + "/" + child.name);
    }

    static GameObject Found(string path)
    {
        GameObject go = EngineLoop.Find(path, true);
        if (go == null) throw new ArgumentException(path + ": not found");
        return go;
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static void Say(string text) { Console.WriteLine(text); }
}
