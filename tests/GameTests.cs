/*
 * Drives the game only through Program.Play text commands, then checks the character, camera,
 * spawned objects and menus against the values the game should reach after a given number of 1/64
 * s frames. xUnit builds a new instance for each test, so the constructor's Program.Load gives
 * every test a fresh scene and a clock at 0.
 */
using UnityEngine;
using Xunit;

// One class, as the tests share one scene.
public class GameTests
{
    public GameTests() => Program.Load();

    static playercontrol player => Program.player;

    static void Play(params string[] moves) => System.Array.ForEach(moves, Program.Play);

    /// <summary>
    /// Find skips inactive objects, so this throws if the named object is gone or hidden.
    /// </summary>
    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void JumpingOnceUntilGroundAndTakingKeys()
    {
        Play("wait 1.5", "jump", "jump", "touch Key");
        // The two jumps are expected to give a single 600 impulse, and touching the key is
        // expected to score 100 and remove it.
        Assert.Equal((600f, false, true, 100), (player.GetComponent<Rigidbody>().velocity.y, player.onground, player.jump, player.score));
        Assert.Null(GameObject.Find("Key"));
        Play("touch Platform", "jump");
        // After touching a platform, one more jump is expected to add another 600 to the velocity
        // that was kept.
        Assert.Equal(1200, player.GetComponent<Rigidbody>().velocity.y);
    }

    [Fact]
    public void CameraFollowsForTwentySecondsThenClimbsAndFallingElevenBehindEndsTheGame()
    {
        Play("right 1.5", "left 0.5", "wait 17.5");
        // A net 1 s to the right at speed 10 is expected to leave the camera at x 10.
        Assert.Equal(new Vector3(10, 4.5f, -10), At("Main Camera"));
        Play("wait 1");
        var camera = At("Main Camera");
        Play("right 1");
        // One second to the right after the 20 s mark is expected to move the camera by 10 in x
        // and to climb it by 2.
        Assert.Equal(camera + new Vector3(10, 2, 0), At("Main Camera"));
        Play("wait 2");
        Assert.Equal((true, true, false), (player.gameOver, player.can.activeSelf, player.scoreMenu.activeSelf));
        var state = (player.transform.position, At("Main Camera"), GameObject.scene.Count);
        Play("right 2");
        // After game over, further input is expected to change neither positions nor the object
        // count.
        Assert.Equal(state, (player.transform.position, At("Main Camera"), GameObject.scene.Count));
    }

    [Fact]
    public void PlatformsEverySecondAndKeysEveryThreeAboveTheLatest()
    {
        Play("wait 4.5");
        // Load makes eight objects (character, camera, canvas, score menu, background, spawner and
        // the two templates), so index 8 is the first spawned one.
        var spawned = GameObject.scene.GetRange(8, 6).ConvertAll(g => g.transform.position);
        Assert.Equal(new float[] { 15, 17, 20, 25, 30, 32 }, spawned.ConvertAll(p => p.y));
        Assert.All(spawned, p => Assert.True(p.x == (int)p.x && p.x >= -10 && p.x <= 9));
        // The keys at y 17 and 32 are expected to share x with the platform just before each of
        // them.
        Assert.Equal((spawned[0].x, spawned[4].x), (spawned[1].x, spawned[5].x));
    }

    [Fact]
    public void BackgroundTenBelowThePlayerAndSpawnsThirteenBelowTheCameraLeave()
    {
        // The camera at 29.5 takes the platform at 15, not the key at 17.
        Play("wait 1.5");
        player.transform.position = new Vector3(10, 25, 5);
        Play("wait");
        // The character was moved to y 25, so the background is expected at 25 minus 10.
        Assert.Equal(new Vector3(0, 15, 0), At("Background"));
        Assert.Null(GameObject.Find("Platform"));
        Assert.NotNull(GameObject.Find("Key"));
    }
}
