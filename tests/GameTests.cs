/*
 * Drives the game through Host.Play with the same key lines as standard input, then checks state
 * through GameObject.Find and component fields. The constructor clears the static Player.players
 * and Foe.foes tables and calls Host.Start, so each test begins on a freshly built Market.
 * Parallel runs are turned off because the engine's objects, input and scene live in static
 * fields. Scene changes take effect one frame after they are asked for, which is why StartFight
 * plays an empty frame after Return.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the host's scenes frame by frame, with the lines that `dotnet run` reads.
public class GameTests
{
    public GameTests()
    {
        Player.players.Clear();
        Foe.foes.Clear();
        Host.Start();
    }

    static void Keys(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Play(line);
        }
    }

    /// <summary>
    /// Find skips inactive objects, so this throws when the named label is hidden.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Empty options show as empty strings, as in "Item1 |  | ".
    /// </summary>
    static string Options() => string.Join(" | ", Text("Option1"), Text("Option2"), Text("Option3"));

    // Return in the Market; the Fight shows from the next frame.
    static void StartFight() => Keys("Return", "");

    [Fact]
    public void WalkingMovesFlipsAndStopsThePlayerWithTheCameraFollowing()
    {
        GameObject player = GameObject.Find("Player");
        // Ten frames at speed 2 and 0.02 seconds each give the 0.4 checked below.
        Keys("RightArrow 10");
        Assert.Equal(2, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(0.4f, player.transform.position.x, 3);
        Assert.True(player.GetComponent<Animator>().GetBool("isWalking"));
        Assert.False(player.GetComponent<SpriteRenderer>().flipX);

        Keys("LeftArrow");
        Assert.Equal(-2, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);

        Keys("");
        Assert.Equal(0, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.False(player.GetComponent<Animator>().GetBool("isWalking"));
        Vector3 camera = GameObject.Find("Main Camera").transform.position;
        Assert.Equal((player.transform.position.x, player.transform.position.y, -10f), (camera.x, camera.y, camera.z));
    }

    [Fact]
    public void JumpingRisesOnlyFromTheGroundAndLandsBack()
    {
        Transform player = GameObject.Find("Player").transform;
        Rigidbody2D rb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Keys("UpArrow");
        Assert.True(player.position.y > 0);

        Keys("UpArrow 10");
        Assert.True(rb.velocity.y < 3, "a press in the air jumped again");

        // Sixty frames are 1.2 seconds of simulated time, long enough to land from the jump.
        Keys("RightArrow 60");
        Assert.Equal((0f, 0f), (player.position.y, rb.velocity.y));
        Keys("UpArrow");
        Assert.True(player.position.y > 0, "no jump after landing");
    }

    [Fact]
    public void ReturnInTheMarketLoadsTheFightOnTheNextFrame()
    {
        // LoadScene only marks the Fight as pending, so the Market is still active after this
        // frame.
        Keys("Return");
        Assert.Equal("Market", SceneManager.GetActiveScene().name);

        Keys("");
        Assert.Equal("Fight", SceneManager.GetActiveScene().name);
        Assert.Equal("bijoutière", GameObject.Find("Foe").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(("Mushi", "40", "100", "100"), (Text("PlayerName"), Text("FoeHp"), Text("MushiHp"), Text("KabutoHp")));
    }

    [Fact]
    public void AFullTurnEndsWithTheFoeHittingAPlayer()
    {
        StartFight();
        Keys("Return", "DownArrow", "Return");
        Assert.Equal(("Kabuto", "36"), (Text("PlayerName"), Text("FoeHp")));

        Keys("Return", "Return");
        Assert.Equal(("Mushi", "24"), (Text("PlayerName"), Text("FoeHp")));
        // Either player may be the one hit, so both outcomes are accepted.
        Assert.Contains((Text("MushiHp"), Text("KabutoHp")), new[] { ("92", "100"), ("100", "88") });
    }

    [Fact]
    public void ScrollingKabutosSkillsMovesTheWindowAndItsArrows()
    {
        StartFight();
        Keys("Return", "Return", "Return");
        Assert.Equal("Knife throw | Knock out | Shoots", Options());

        Keys("DownArrow", "DownArrow");
        // Two steps down put the cursor on the third option, whose label sits at -0.4.
        Assert.Equal(-0.4f, GameObject.Find("Cursor").transform.position.y, 3);
        Assert.Null(GameObject.Find("ArrowUp"));
        Assert.NotNull(GameObject.Find("ArrowDown"));

        Keys("DownArrow", "DownArrow");
        Assert.Equal("Knock out | Shoots | Firecracker", Options());
        Assert.NotNull(GameObject.Find("ArrowUp"));
        Assert.Null(GameObject.Find("ArrowDown"));

        Keys("UpArrow", "UpArrow", "UpArrow");
        Assert.Equal("Knife throw | Knock out | Shoots", Options());
        Assert.Equal(0, GameObject.Find("Cursor").transform.position.y);
        Assert.Null(GameObject.Find("ArrowUp"));
        Assert.NotNull(GameObject.Find("ArrowDown"));
    }

    [Fact]
    public void ItemsAreUsedByBothPlayersAndBackspaceCancels()
    {
        TextWriter output = Console.Out;
        StringWriter log = new StringWriter();
        // Debug.Log writes to standard output in the stub, so capturing it lets the test count the
        // two "a" lines, one per item use; the finally restores the console for later tests.
        Console.SetOut(log);
        try
        {
            StartFight();
            Keys("Return", "Backspace");
            Assert.NotNull(GameObject.Find("FightMenu"));
            Assert.Equal(("Mushi", "40"), (Text("PlayerName"), Text("FoeHp")));

            Keys("RightArrow", "Return");
            Assert.Equal("Item1 |  | ", Options());
            Keys("Return");
            Assert.Equal("Kabuto", Text("PlayerName"));

            Keys("RightArrow", "Return", "Return");
            Assert.Equal("Mushi", Text("PlayerName"));
            Assert.NotEqual(("100", "100"), (Text("MushiHp"), Text("KabutoHp")));
            Assert.Equal(2, log.ToString().Split(Environment.NewLine).Count(line => line == "a"));
        }
        finally
        {
            Console.SetOut(output);
        }
    }

    [Fact]
    public void SeductionLowersTheFoesAttackOnce()
    {
        StartFight();
        Keys("Return", "Return");
        Assert.Equal(3, Foe.foes["bijoutière"].attack);

        Keys("Return", "Return", "Return", "Return");
        Assert.Equal(3, Foe.foes["bijoutière"].attack);
    }

    [Fact]
    public void FGoesBackToTheMarketAndTheDamageStays()
    {
        StartFight();
        // F asks for the Market, and the empty frame after it is the one that loads it.
        Keys("Return", "DownArrow", "Return", "F", "");
        Assert.Equal("Market", SceneManager.GetActiveScene().name);

        StartFight();
        // Foe.foes is static and only cleared by the constructor, so the 36 left by the earlier
        // hit carries into the new Fight.
        Assert.Equal("36", Text("FoeHp"));
    }

    [Fact]
    public void MessageShowsInTheDialogueAndHidesTheDropdownMenu()
    {
        StartFight();
        // Called straight from the test, not through a key.
        FightSceneManager.message("The foe flees");
        Assert.Equal("The foe flees", Text("Dialogue"));
        // Find gives null because the dropdown menu is inactive after the message.
        Assert.Null(GameObject.Find("DropdownMenu"));
    }
}
