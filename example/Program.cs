// Does Unity's part for the game's scripts: loads the scene, runs about 30 frames a second with the keys typed
// since the last one, and redraws on one line what the screen would show. Ends at the end of input or on Escape.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// Filled by the reader thread and emptied by the frame loop, so it must be thread-safe.
ConcurrentQueue<char> typed = new ConcurrentQueue<char>();
bool ended = false;
new Thread(() =>
{
    int key;
    // A redirected input ends at -1; a console ends only on Escape (27), since ReadKey never gives
    // -1.
    while ((key = Console.IsInputRedirected ? Console.In.Read() : Console.ReadKey(true).KeyChar) != -1 && key != 27)
    {
        typed.Enqueue((char)key);
    }
    ended = true;
}) { IsBackground = true }.Start();

Game.Load();
List<KeyCode> keysDown = new List<KeyCode>();
bool inputEnded;
do
{
    // Read before draining, so keys queued before the end still get a frame; the loop stops after
    // a frame with none.
    inputEnded = ended;
    keysDown.Clear();
    while (typed.TryDequeue(out char key))
    {
        // KeyCode values are the lower-case characters, so a typed 'A' counts as KeyCode.A.
        keysDown.Add((KeyCode)char.ToLower(key));
    }
    SceneManager.Frame(keysDown.ToArray());
    // ESC[K clears the rest of a longer earlier line.
    Console.Write("\r" + Game.Screen() + "\x1b[K");
    // 33 ms gives about 30 frames a second (1000 / 33 ≈ 30).
    Thread.Sleep(33);
}
while (!inputEnded || keysDown.Count > 0);
Console.WriteLine();

public static class Game
{
    public const string Scene = "Game";
    public static readonly Color Red = new Color(1f, 0f, 0f), Yellow = new Color(1f, 1f, 0f), Green = new Color(0f, 1f, 0f);
    private static readonly (string name, float x)[] hexes = { ("Left Hex", -2f), ("Midle Hex", 0f), ("Right Hex", 2f) };

    // Hands the scene to the engine by name, as Unity's build settings list it, and loads it in the next frame.
    public static void Load()
    {
        // Registered before LoadScene, since the next frame looks the scene up by this name.
        SceneManager.scenes[Scene] = Build;
        SceneManager.LoadScene(Scene);
    }

    // The scene's objects, with the values that Unity's Inspector holds.
    private static void Build()
    {
        foreach ((string name, float x) in hexes)
        {
            GameObject hex = new GameObject(name) { tag = "Hex" };
            hex.transform.position = new Vector3(x);
            HexScript hexScript = hex.AddComponent<HexScript>();
            hexScript.sprit = hex.AddComponent<SpriteRenderer>();
            hexScript.red = Red;
            hexScript.yellow = Yellow;
            hexScript.green = Green;
        }
        new GameObject("Hex Activator").AddComponent<HexActivator>();
        new GameObject("Score Conter").AddComponent<ScoreConter>().UIDisplay = new TMP_Text();
        GameObject timer = new GameObject("Timer");
        TimerScript timerScript = timer.AddComponent<TimerScript>();
        timerScript.UIDisplay = new TMP_Text();
        timerScript.UIEndMessage = new TMP_Text();
        new GameObject("Player").AddComponent<PlayerMovement>().Timer = timer;
        new GameObject("Left Triangle") { tag = "LT" }.AddComponent<SpriteRenderer>();
        new GameObject("Right Triangle") { tag = "RT" }.AddComponent<SpriteRenderer>();
    }

    // The hexes left to right by colour, the player as @, the triangle that shows, the score, the timer, the end message.
    public static string Screen()
    {
        float playerX = GameObject.Find("Player").transform.position.x;
        string row = string.Join(" ", hexes.Select(hex =>
        {
            Color color = GameObject.Find(hex.name).GetComponent<SpriteRenderer>().color;
            string name = color == Red ? "red" : color == Yellow ? "yellow" : color == Green ? "green" : "?";
            return "[" + name + (hex.x == playerX ? " @" : "") + "]";
        }));
        string left = Shows("LT") ? "<" : " ", right = Shows("RT") ? ">" : " ";
        TimerScript timer = GameObject.Find("Timer").GetComponent<TimerScript>();
        string score = GameObject.Find("Score Conter").GetComponent<ScoreConter>().UIDisplay.text;
        return $"{left} {row} {right}  score {score}  time {timer.UIDisplay.text}  {timer.UIEndMessage.text}";
    }

    public static bool Shows(string tag) => GameObject.FindGameObjectWithTag(tag).GetComponent<SpriteRenderer>().enabled;
}
