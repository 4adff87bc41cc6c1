// Plays Unity's part: three displays, the scene Lvl_1, the frame loop at 50 steps a second, and the joystick typed as lines.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Display.displays = new[] { new Display(), new Display(), new Display() };
        SceneManager.Register("Lvl_1", Lvl_1.LayOut);
        SceneManager.LoadScene("Lvl_1");
        var typed = new ConcurrentQueue<string>();
        // ReadLine blocks, so it runs apart from the frame loop, which drains the queue.
        Task.Run(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) typed.Enqueue(line);
        });
        while (true)
        {
            while (typed.TryDequeue(out var line))
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                // "Horizontal 0.5" sets an axis and a lone word such as "Fire1" presses a button;
                // other lines are dropped.
                if (words.Length == 2 && float.TryParse(words[1], out var stick)) Input.SetAxis(words[0], stick);
                else if (words.Length == 1) Input.Press(words[0]);
            }
            Engine.Step();
            // The renderer's stand-in: once a second, where the falling block is.
            if (Engine.frame % 50 == 0 && Lvl_1.spawn.currentPezzo != null) Console.WriteLine("falling block: " + Lvl_1.spawn.currentPezzo.BlockPrefab.transform.position);
            // 20 ms matches Time.deltaTime's 0.02 s, keeping game time near real time.
            Thread.Sleep(20);
        }
    }
}
