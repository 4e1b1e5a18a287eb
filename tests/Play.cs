using System;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts scenes as the engine would, with the engine and the game's static state fresh.</summary>
public static class Play
{
    public static void Reset()
    {
        Engine.Reset();
        levelsControl.currentLevel = 0;
        levelsControl.userMaxLevel = 1;
        ballList.balls.Clear();
        typeof(menuControl).GetField("isClicked", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    public static void Menu()
    {
        Reset();
        Scenes.Register();
        Engine.Load(0);
        Engine.Frames(1);
    }

    /// <summary>Loads a scene built by build as level number level, with the menu as scene 0.</summary>
    public static gameControl Level(int level, Action build)
    {
        Reset();
        Scenes.Register();
        Engine.Register(level, () =>
        {
            Scenes.Level();
            build();
        });
        levelsControl.currentLevel = level;
        Engine.Load(level);
        return UnityEngine.Object.FindObjectOfType<gameControl>();
    }

    public static T Goal<T>() where T : MonoBehaviour, new() => new GameObject("goal").AddComponent<T>();

    public static void Tap(GameObject g)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
        Engine.Click(p.x, p.y);
        Engine.Frames(1);
    }

    public static void Press(string label)
    {
        Rect rect = Engine.buttons.Find(b => b.text == label).rect;
        Engine.Click(rect.center.x, Screen.height - rect.center.y);
        Engine.Frames(2);
    }

    /// <summary>Whether a button drawn in the last frame reads label on its first line, markup left out.</summary>
    public static bool Shows(string label) =>
        Engine.buttons.Exists(b => Regex.Replace(b.text, "<[^>]*>", "").Split('\n')[0].Trim() == label);

    public static string Objectives => UnityEngine.Object.FindObjectOfType<gameControl>().objectives.text;
}
