using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Theory, InlineData(3), InlineData(1)]
    public void StartLogsTheDisplaysAndTheGroundThenTheFirstBlockFallsAt2s(int displays)
    {
        var spawn = Play.Load(displays);
        Assert.Contains("displays connected: " + displays, Play.Log.ToString());
        // Every display after the first must have been activated; with one display there is
        // nothing to check.
        Assert.All(Display.displays.Skip(1), d => Assert.True(d.active));
        Assert.Contains("Ground: (0.00, 4.80, 0.00)", Play.Log.ToString());
        // Load already ran frame 0; 98 more steps reach frame 98 with no block, and two more must
        // bring it by frame 100, 2 s of game time.
        Play.Run(1.96f);
        Assert.Null(spawn.currentPezzo);
        Play.Run(0.04f);
        Assert.NotNull(spawn.currentPezzo);
    }

    [Fact]
    public void BlocksFallOneAtATimeFromHeight20WithTheirMaterialsLevelByLevelEachLevelWhole()
    {
        var spawn = Play.Load();
        var blocks = new List<GameObject>();
        Play.RunUntil(() =>
        {
            var block = spawn.currentPezzo?.BlockPrefab;
            if (block != null && !blocks.Contains(block))
            {
                Assert.Equal(20, block.transform.position.y);
                // When each new block appears, every earlier one must report haveIToSpawn and be
                // playing its collision sound, so blocks fall one at a time.
                Assert.All(blocks, landed => Assert.True(landed.GetComponent<Movement>().haveIToSpawn() && landed.GetComponent<Movement>().collisionSound.isPlaying));
                blocks.Add(block);
            }
            return spawn.UIP1.activeSelf;
        });
        var b = spawn.build;
        var materials = blocks.Select(block => block.GetComponent<Renderer>().material).ToList();
        // Both sides are sorted by hash code so the first six materials compare as a multiset in
        // any order; the Skip(6) check means exactly one more block, blue.
        Assert.Equal(new[] { b.purple, b.purple, b.blue, b.red, b.yellow, b.green }.OrderBy(m => m.GetHashCode()), materials.Take(6).OrderBy(m => m.GetHashCode()));
        Assert.Equal(new[] { b.blue }, materials.Skip(6));
    }

    [Fact]
    public void SixSecondsAfterTheLastBlockLandsThePanelsShowAndTheScoreIsLoggedWithOrWithoutCom3()
    {
        var spawn = Play.Load();
        Play.RunUntil(() => spawn.currentPezzo != null);
        Play.RunUntil(() => spawn.currentPezzo == null);
        // 298 steps after the block is gone the panels are still hidden; two more steps, 6 s in,
        // must show both.
        Play.Run(5.96f);
        Assert.False(spawn.UIP1.activeSelf || spawn.UIP2.activeSelf);
        Play.Run(0.04f);
        Assert.True(spawn.UIP1.activeSelf && spawn.UIP2.activeSelf);
        // The score must be a whole line of the log, with a newline on each side.
        Assert.Contains("\n" + spawn.build.getScore() + "\n", Play.Log.ToString());
    }

    [Theory, InlineData(false), InlineData(true)]
    public void AOrAClickOnTheGameOverScreenStartsANewGameAndFreesCom3(bool click)
    {
        ArduinoTests.Game(0);
        var spawn = Lvl_1.spawn;
        // Either the button's listeners are called directly or Fire1 is pressed, which reads as
        // down in the next step.
        if (click) spawn.UIP1.GetComponent<UnityEngine.UI.Button>().onClick.ForEach(call => call()); else Input.Press("Fire1");
        Play.Run(2.04f);
        // After 102 steps the old spawner's object is gone from Engine.objects and the new spawner
        // already holds a block.
        Assert.DoesNotContain(spawn.gameObject, Engine.objects);
        Assert.NotNull(Lvl_1.spawn.currentPezzo);
        // Reads the targets of this process's open descriptors under /proc/self/fd, which exists
        // on Linux; none may be COM3's link target with the " (deleted)" suffix, so the game no
        // longer holds the port.
        Assert.DoesNotContain(new FileInfo("COM3").LinkTarget + " (deleted)", Directory.GetFiles("/proc/self/fd").Select(fd => new FileInfo(fd).LinkTarget));
    }
}

public class ArduinoTests
{
    // A whole game on stubs/arduino, holding the stick.
    internal static (List<string> lines, float score) Game(float horizontal)
    {
        // Removes any COM3 left by an earlier game, so the wait below sees the new script create
        // it.
        File.Delete("COM3");
        var lines = new List<string>();
        using var arduino = Process.Start(new ProcessStartInfo("bash", "../../../../stubs/arduino") { RedirectStandardOutput = true });
        // Lines arrive on another thread, so the list is locked while adding; a null Data marks
        // the end of output.
        arduino.OutputDataReceived += (_, e) => { lock (lines) if (e.Data != null) lines.Add(e.Data); };
        arduino.BeginOutputReadLine();
        SpinWait.SpinUntil(() => File.Exists("COM3"), 5000);
        var spawn = Play.Load();
        Input.SetAxis("Horizontal", horizontal);
        Play.RunUntil(() => spawn.UIP1.activeSelf);
        // Waits up to 5 s for eight lines, seven colour letters and the score, then goes on either
        // way.
        SpinWait.SpinUntil(() => lines.Count == 8, 5000);
        arduino.Kill();
        return (lines, spawn.build.getScore());
    }

    [Fact]
    public void AGameSendsItsSevenColourLettersThenTheScore()
    {
        var (lines, score) = Game(0);
        Assert.Equal("BGPPRY", string.Concat(lines.Take(6).Order()));
        // Score 10 gives 60 − min(17, 60) = 43, sent as "043"; any score of 60 / 1.7 ≈ 35.3 or
        // more gives "00".
        Assert.Equal(new[] { "B", "0" + (int)(60 - System.Math.Min(score * 1.7f, 60)) }, lines.Skip(6));
    }

    [Fact]
    public void BlocksFarFromTheirSpotsSend00()
    {
        // With Horizontal held at 1 for the whole game, the score line must be "00".
        Assert.Equal("00", Game(1).lines[7]);
    }
}

public class SteeringTests
{
    // The first block, in the step it spawns.
    static Movement Falling()
    {
        var spawn = Play.Load();
        Play.RunUntil(() => spawn.currentPezzo != null);
        return spawn.currentPezzo.BlockPrefab.GetComponent<Movement>();
    }

    // Within the threshold it falls straight down.
    [Theory, InlineData(0.5f, 1), InlineData(0.1f, 0)]
    public void AStickBeyondTheThresholdMovesTheBlockByVelTimesDtTimesTheStick(float stick, int moves)
    {
        var movement = Falling();
        var spawned = movement.transform.position;
        movement.controlsThreshold = 0.2f;
        Input.SetAxis("Horizontal", stick);
        Input.SetAxis("Vertical", -stick);
        // Two steps must shift the block by one step's worth: with stick 0.5, x grows by 4 × 0.02
        // × 0.5 = 0.04, and z shrinks by the same because Vertical is −stick.
        Play.Run(0.04f);
        var now = movement.transform.position;
        Assert.Equal(spawned.x + moves * movement.xVel * Time.deltaTime * stick, now.x, 5);
        Assert.Equal(spawned.z - moves * movement.zVel * Time.deltaTime * stick, now.z, 5);
        Assert.True(now.y < spawned.y);
    }

    [Fact]
    public void ATurnsTheBlock90DegreesAboutZAndBAboutX()
    {
        var renderer = Falling().GetComponent<Renderer>();
        var size = renderer.size;
        Input.Press("Fire1");
        Play.Run(0.04f);
        // Fire1 turns 90° about z and swaps the x and y extents, so (2, 1, 1) becomes (1, 2, 1).
        // Fire2 then turns about x and swaps y and z, giving (1, 1, 2). The sizes are compared as
        // two-decimal strings, so rounding error from the turn does not matter.
        Assert.Equal(new Vector3(size.y, size.x, size.z).ToString(), renderer.bounds.size.ToString());
        Input.Press("Fire2");
        Play.Run(0.04f);
        Assert.Equal(new Vector3(size.y, size.z, size.x).ToString(), renderer.bounds.size.ToString());
    }
}
