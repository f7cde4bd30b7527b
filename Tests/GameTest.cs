using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test lays out Play's scene, plays it with the pointer as a player does and reads what the game shows.
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    protected readonly Scene scene;

    protected GameTest()
    {
        Console.SetOut(output);
        scene = new Scene();
    }

    public void Dispose()
    {
        UnityEngine.Object.Destroy(scene.Root);
        Host.Step(Vector2.zero, false);
        Console.SetOut(console);
    }

    protected GameObject this[string name] => scene.Objects[name];
    protected T Get<T>(string name) => this[name].GetComponent<T>();
    protected Vector2 At(string name) => this[name].transform.position;
    protected RoomState Room => RoomManager.Instance.CurrentRoomState;

    // The room is set as a mask on the face sets it.
    protected void GoTo(RoomState room) => RoomManager.Instance.CurrentRoomState = room;
    protected void Click(string name) => scene.Click(At(name));
    protected void Drag(string name, Vector2 to) => scene.Drag(At(name), to);

    protected void Type(string keypad, string digits)
    {
        foreach (char digit in digits)
            Click(keypad + digit);
    }

    // What the game printed since the last call: its sounds, cursors and logs, a line each.
    protected string[] Log()
    {
        string[] lines = output.ToString().Split(Environment.NewLine);
        output.GetStringBuilder().Clear();
        return lines;
    }

    protected static void Near(Vector2 expected, Vector2 actual) => Assert.True(Vector2.Distance(expected, actual) < 0.001f, $"{actual} is not {expected}");
}
