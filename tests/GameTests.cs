/*
 * Each test starts again from the main menu through the constructor, which xUnit runs anew for
 * every test, then drives the game only through Example.Run. The tests check the printed screens
 * and read positions straight from Engine.objects.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

// The game played through the example's commands and scenes; one class, as the engine's state is static.
public class GameTests
{
    /// <summary>
    /// Start also resets the time scale and the steering axis, so a test that paused or steered
    /// leaves nothing behind for the next.
    /// </summary>
    public GameTests() => Example.Start();

    /// <summary>
    /// Takes the first object of that name in creation order, inactive ones included, or null when
    /// there is none.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    static Vector3 Position(string name) => Find(name).transform.position;

    [Fact]
    public void GameStartBeginsARoundWithFreshCountsAndTheTimerAt120()
    {
        var screen = Example.Run("GameStart");
        // GameStart's frame loads scene 1, and the extra zero-second frame starts it, so the timer
        // shows its full 120 before any time passes.
        Assert.Contains("-- scene 1 --\nTimer: 120\nGroup 1: 1\nGroup 2: 1\nGroup 3: 1\nGroup 4: 1\n", screen);
    }

    [Fact]
    public void TheCountdownTruncatesThenResultsShowTheScoreAndGameStartPlaysAgain()
    {
        Example.Run("GameStart");
        // "wait 0.3" is 15 frames of 0.02 s, leaving 119.7 seconds, which shows as 119.
        Assert.Contains("Timer: 119\n", Example.Run("wait 0.3"));
        Example.Run("CLick");
        // 0.3 + 0.02 for CLick's frame + 119.6 makes 119.92 seconds, so 0.08 remain and show as 0.
        Assert.Contains("Timer: 0\n", Example.Run("wait 119.6"));
        // The next 10 frames pass the end of the round, and the frame that loads scene 2 is
        // followed by its zero-second start frame.
        Assert.Contains("-- scene 2 --\nScore: 4\nRecord 1: 4\nRecord 2: 1\nRecord 3: 1\nRecord 4: 1\n", Example.Run("wait 0.2"));
        Assert.Contains("Group 1: 1\n", Example.Run("GameStart"));
    }

    [Fact]
    public void ThePlayerWalksWhereItIsSteeredAndWinsANeutralHumanOver()
    {
        Example.Run("GameStart");
        // The command must match the script's method name exactly, "CLick" included, because Run's
        // lookup is case-sensitive.
        Example.Run("CLick");
        var screen = Example.Run("wait 2");
        // The walker speed is 2 units a second, so 2 seconds take the player about 4 along z, onto
        // Human 1 at z = 4.
        Assert.InRange(Position("Player").z, 3.5f, 4.5f);
        Assert.Contains("Group 1: 2\n", screen);
        Assert.Contains("Human 1 Blue", screen);
        Assert.Same(Find("Player").transform, Find("Human 1").GetComponent<AICharacterControl>().target);
        Example.Run("axis 1");
        Example.Run("wait 1");
        Assert.InRange(Position("Player").x, 0.5f, 1f);
    }

    [Fact]
    public void TheMenuFreezesTimeUntilItCloses()
    {
        Example.Run("GameStart");
        Example.Run("CLick");
        Assert.Contains("Menu: Paused", Example.Run("OpenMenu"));
        // Two equal screens a second apart show that nothing moved and no label changed while the
        // menu was open.
        var paused = Example.Run("wait 3");
        Assert.Equal(paused, Example.Run("wait 1"));
        var screen = Example.Run("CloseMenu");
        Assert.DoesNotContain("Menu: Paused", screen);
        Assert.Contains("Timer: 119\n", paused);
        // The countdown resumes from where it stopped: one more unpaused second takes 119 to 118.
        Assert.Contains("Timer: 118\n", Example.Run("wait 1"));
    }

    [Fact]
    public void SwitchCameraTogglesTheTwoCameras()
    {
        Example.Run("GameStart");
        var screen = Example.Run("SwitchCamera");
        // Screen leaves out inactive objects, so a missing camera line means that camera is
        // switched off.
        Assert.Contains("Top camera (", screen);
        Assert.DoesNotContain("Back camera (", screen);
        screen = Example.Run("SwitchCamera");
        Assert.Contains("Back camera (", screen);
        Assert.DoesNotContain("Top camera (", screen);
    }

    [Fact]
    public void TheMinimapCameraStaysOnThePlayer()
    {
        Example.Run("GameStart");
        Example.Run("CLick");
        Example.Run("wait 1");
        // Vector3 is a struct, so Equal compares x, y and z.
        Assert.Equal(Position("Player"), Position("Minimap"));
    }

    [Fact]
    public void RivalsTakeTheirColoursAndKeepWanderingBetweenWaypoints()
    {
        var screen = Example.Run("GameStart");
        Assert.Contains("Rival 2 Red", screen);
        // After 20 seconds the rivals must still be walking, so another 25 frames must change
        // Rival 3's position.
        Example.Run("wait 20");
        var before = Position("Rival 3");
        Example.Run("wait 0.5");
        Assert.NotEqual(before, Position("Rival 3"));
    }

    [Fact]
    public void OnlyAStrictlyLargerGroupConvertsAndAHumanWonByAHumanFollowsItsTarget()
    {
        Example.Run("GameStart");
        // A rival wins a neutral human over.
        Find("Human 3").transform.position = Position("Rival 2");
        var screen = Example.Run("wait 0.04");
        Assert.Contains("Group 2: 2\n", screen);
        Assert.Contains("Human 3 Red", screen);
        Assert.Same(Find("Rival 2").transform, Find("Human 3").GetComponent<AICharacterControl>().target);
        // Groups 1 and 2, both of two, never convert each other's humans.
        Example.Run("CLick");
        Example.Run("wait 2");
        Find("Human 1").transform.position = Position("Rival 2");
        screen = Example.Run("wait 0.04");
        Assert.Contains("Human 1 Blue", screen);
        Assert.Contains("Group 1: 2\nGroup 2: 2\n", screen);
        // Far from the player, a human of group 1 wins a neutral one over, which then follows the player.
        Find("Human 1").transform.position = Find("Human 2").transform.position = new Vector3(0, 0, -20);
        screen = Example.Run("wait 0.04");
        Assert.Contains("Group 1: 3\nGroup 2: 2\n", screen);
        Assert.Contains("Human 2 Blue", screen);
        Assert.Same(Find("Player").transform, Find("Human 2").GetComponent<AICharacterControl>().target);
    }
}
