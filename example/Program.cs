// Console host for the game on machines without Unity: it does the engine's part, loading the
// scenes, stepping frames and feeding the clicks and keys read from standard input.
using System;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Engine.Load(0);
Engine.Frames(1);
Show();

// Runs until input ends or the game sets Engine.quit; every accepted command is echoed, then
// followed by a new listing.
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 3 && words[0] == "click" && Number(words[1], out float x) && Number(words[2], out float y))
    {
        // Click only queues the input; the 0.5 s that follow, 25 frames of 0.02 s, apply it in the
        // first of them.
        Engine.Click(x, y);
        Engine.Seconds(0.5f);
    }
    else if (words.Length == 2 && words[0] == "key" && words[1] == "escape")
    {
        Engine.Key(KeyCode.Escape);
        Engine.Frames(1);
    }
    else if (words.Length == 2 && words[0] == "wait" && Number(words[1], out float seconds) && seconds >= 0f)
        Engine.Seconds(seconds);
    else
    {
        Console.WriteLine("usage: click X Y | key escape | wait S");
        // A malformed command, or a negative wait, skips the echo and the listing.
        continue;
    }
    Console.WriteLine($"> {line.Trim()}");
    Show();
}

// Invariant culture, so "1.5" parses the same under any locale.
static bool Number(string word, out float value) =>
    float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

static void Show()
{
    if (Engine.quit)
    {
        Console.WriteLine("the game has quit");
        return;
    }
    Console.WriteLine($"--- {Time.time:0.00} s");
    foreach (Text text in Engine.FindAll<Text>())
        if (text.text != "") Console.WriteLine($"text \"{Plain(text.text)}\" {Name(text.color)}");
    foreach ((Rect rect, string label, Color color) in Engine.buttons)
        Console.WriteLine($"button \"{Plain(label)}\" {Name(color)} click {rect.center.x:0} {Screen.height - rect.center.y:0}");
    foreach (SpriteRenderer sprite in Engine.FindAll<SpriteRenderer>())
    {
        // Only root sprites are listed; a square's shutters, being its children, are not.
        if (sprite.transform.parent != null) continue;
        Vector3 p = Camera.main.WorldToScreenPoint(sprite.transform.position);
        ballControl ball = sprite.GetComponent<ballControl>();
        Console.WriteLine($"sprite {sprite.gameObject.name} {Name(sprite.color)} click {p.x:0} {p.y:0}" + (ball != null ? $" type {ball.type}" : ""));
    }
}

static string Plain(string text) => Regex.Replace(Regex.Replace(text, "<[^>]*>", ""), @"\s+", " ").Trim();

static string Name(Color c)
{
    foreach (FieldInfo f in typeof(colors).GetFields())
    {
        Color p = (Color)f.GetValue(null);
        // Alpha is ignored; the first field found within 0.01 of summed red, green and blue
        // difference names the colour.
        if (Math.Abs(p.r - c.r) + Math.Abs(p.g - c.g) + Math.Abs(p.b - c.b) < 0.01f) return f.Name;
    }
    return $"({c.r:0.00}, {c.g:0.00}, {c.b:0.00})";
}
