/*
 * Drives the game in game time as example/Program does, but with no sleeping and no console
 * thread. Load sends Console output into Log, sets the displays, centres both axes (Input keeps
 * them across tests), loads Lvl_1 and runs one step so the scene exists. Run and RunUntil then
 * advance Engine in 0.02 s steps.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part, as example/Program does it, in game time.
static class Play
{
    public static StringWriter Log;

    public static spawner Load(int displays = 3)
    {
        Console.SetOut(Log = new StringWriter());
        Display.displays = new Display[displays].Select(_ => new Display()).ToArray();
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        SceneManager.Register("Lvl_1", Lvl_1.LayOut);
        SceneManager.LoadScene("Lvl_1");
        Engine.Step();
        return Lvl_1.spawn;
    }

    public static void Run(float seconds)
    {
        for (int i = 0; i < MathF.Round(seconds / Time.deltaTime); i++) Engine.Step();
    }

    public static void RunUntil(Func<bool> done)
    {
        for (int i = 0; !done(); i++)
        {
            Assert.True(i < 5000, "not within 100 s of game time");
            Engine.Step();
        }
    }
}
