// The start of the game: it lays out the scene and plays the moves typed on standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;

var scene = new Scene();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string[] rest = words.Skip(1).ToArray();
    float[] n = rest.Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
    bool Numbers(int count) => n.Length == count && !n.Any(float.IsNaN);
    switch (words.FirstOrDefault())
    {
        case "click" when Numbers(2):
            scene.Click(new Vector2(n[0], n[1]));
            break;
        case "drag" when Numbers(4):
            scene.Drag(new Vector2(n[0], n[1]), new Vector2(n[2], n[3]));
            break;
        case "keys" when rest.All(key => Enum.IsDefined(typeof(KeyCode), key)):
            scene.Keys(rest.Select(Enum.Parse<KeyCode>).ToArray());
            break;
        case "wait" when Numbers(1):
            scene.Wait(n[0]);
            break;
        case "look" when rest.Length == 0:
            Look();
            break;
        default:
            Console.WriteLine("not a move: " + line);
            break;
    }
}

// Every active object: its path, position, and its sprite and alpha, and its text, where it has them.
void Look()
{
    foreach (GameObject gameObject in scene.Objects.Values.Where(g => g && g.activeInHierarchy))
    {
        string path = gameObject.name;
        for (Transform parent = gameObject.transform.parent; parent != null; parent = parent.parent)
            path = parent.name + "/" + path;
        var sprite = gameObject.GetComponent<SpriteRenderer>();
        var text = gameObject.GetComponent<TextMeshPro>();
        Console.WriteLine($"{path} {(Vector2)gameObject.transform.position}"
            + (sprite ? $" sprite '{sprite.sprite?.name}' alpha {sprite.color.a:0.##}" : "") + (text ? $" text '{text.text}'" : ""));
    }
}
