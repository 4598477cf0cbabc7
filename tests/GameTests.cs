/*
 * Drives Play the way a player would. Each test starts fresh through Program.Start, sends commands
 * with Program.Command, and checks either the printed screen line or state read back from the
 * objects. Points, lives and difficulty are read from the Rigidbody of the object tagged UI, as
 * angularDrag, drag and mass. The engine keeps all its state in static fields, so the tests run
 * one at a time.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time, each from a fresh start of Play.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Runs each command in turn after the start and returns only the last screen; the screens
    /// before it are dropped.
    /// </summary>
    static string Run(params string[] commands) => commands.Aggregate(Program.Start(), (screen, command) => Program.Command(command));

    /// <summary>
    /// FindGameObjectWithTag finds only active objects, so these read the store of whichever UI
    /// object is live now.
    /// </summary>
    static Rigidbody Store => GameObject.FindGameObjectWithTag("UI").GetComponent<Rigidbody>();
    static int Points => (int)Store.angularDrag;
    static int Lives => (int)Store.drag;

    [Fact]
    public void TitleOpensTheChooserOnAnyKeyOrTheStartButton()
    {
        // Return held for one frame counts as any key.
        Assert.StartsWith("scene 1", Run("Return"));
        // click runs no frame, so the scene stays 0 until the empty command runs one.
        Assert.StartsWith("scene 0", Run("click Menu StartSP"));
        Assert.StartsWith("scene 1", Program.Command(""));
    }

    [Fact]
    public void PointsLivesAndDifficultyAreKeptAcrossScenes()
    {
        // A lone number is seconds with no key held: "1" is 50 frames.
        Assert.Contains("UI: Points: 0 / Lives: 3", Run("1"));
        Assert.Equal(0, Store.mass, 2);
        // Thirty-one seconds on the score scene bring mass to about 1; the game's 1.1 seconds on
        // the title below bring it back to about 0.
        Assert.Contains("UI: Points: 0 / Lives: 3", Run("load 10", "31"));
        Assert.Equal(1, Store.mass, 1);
        Program.Command("load 0");
        Program.Command("1.1");
        Assert.Equal(0, Store.mass, 2);
    }

    [Fact]
    public void GameOverShowsThePointsAndAnyKeyStartsANewGame()
    {
        // Three Tester rounds take the three lives and give three points, ending on the score
        // scene; one more second shows its text.
        string screen = Run("load 11", "3.1", "load 11", "3.1", "load 11", "3.1", "1");
        Assert.Equal("scene 10 | UI: Points: 3 / Lives: 0 | HStext: You did 3 russeknots!! /  / Press any key to continue", screen);
        GameObject scoreScreen = GameObject.Find("HighScore");
        Program.Command("2");
        Assert.True(scoreScreen != null); // opened once, not again every second
        Assert.StartsWith("scene 0", Program.Command("Return"));
        Assert.Equal("scene 0 | UI: Points: 0 / Lives: 3", Program.Command("1.1"));
    }

    [Fact]
    public void ChooserShowsOneRoundAndOpensItAfterThreeSeconds()
    {
        // The empty command runs the frame in which the chooser's Start runs; exactly one image is
        // then shown, and its number, 2 to 9, is the round that opens.
        MatchCollection shown = Regex.Matches(Run("load 1", ""), @"Image_(\d): shown");
        int level = int.Parse(Assert.Single(shown).Groups[1].Value);
        Assert.InRange(level, 2, 9);
        Assert.StartsWith("scene 1", Program.Command("2.9"));
        Assert.StartsWith("scene " + level, Program.Command("0.2"));
    }

    [Fact]
    public void BurgerScoresOnceWhenEmptiedAndCostsALifeOnTimeOut()
    {
        Assert.StartsWith("scene 1", Run("load 2", "delete Bun", "delete Patty", "delete Lid", "1.1"));
        Assert.Equal((1, 3), (Points, Lives));

        // With the burger untouched, the round is still open at 3.9 s and over by 4.2 s.
        Assert.StartsWith("scene 2", Run("load 2", "3.9"));
        Assert.StartsWith("scene 1", Program.Command("0.3"));
        Assert.Equal((0, 2), (Points, Lives));
    }

    [Fact]
    public void BurgerTimeIsShortenedByDifficulty()
    {
        // At difficulty 1 the burger timer shows 3 and runs out by 3.2 s.
        Assert.Contains("Time: 3", Run("load 10", "31", "load 2", ""));
        Assert.StartsWith("scene 1", Program.Command("3.2"));
        Assert.Equal(2, Lives);
    }

    [Fact]
    public void BusScoresForCirclingTheTargetAndCostsALifeOnTimeOut()
    {
        // Fire2 and Right are held for 150 frames, then one second passes with nothing held.
        Assert.StartsWith("scene 1", Run("load 3", "Fire2 Right 3", "1"));
        Assert.Equal((1, 3), (Points, Lives));

        Assert.StartsWith("scene 1", Run("load 3", "5.1"));
        Assert.Equal((0, 2), (Points, Lives));
    }

    [Fact]
    public void BusDriftLeavesTrailsBehind()
    {
        Run("load 3", "Fire2 Right 1");
        Transform buss = GameObject.Find("Buss").transform;
        Assert.True(buss.position.magnitude > 0.5f);
        Assert.Equal(4, buss.childCount);
        // Holding Fire2 alone for 50 frames leaves the four trails as active clones, no longer
        // children of the bus.
        Program.Command("Fire2 1");
        Assert.Equal(0, buss.childCount);
        Assert.Equal(4, SceneManager.objects.Count(g => g.name.EndsWith("(Clone)") && g.activeInHierarchy));
    }

    [Fact]
    public void KeepStillScoresForNoKeyAndCostsALifeForOne()
    {
        Assert.Contains("Player: still", Run("load 4", "3.1"));
        Assert.Equal((1, 3), (Points, Lives));
        Assert.StartsWith("scene 1", Program.Command("3"));

        // The empty command runs Start, then Space is down for one frame, which is enough to
        // switch the sprite.
        Assert.Contains("Player: moved", Run("load 4", "", "Space"));
        Assert.StartsWith("scene 1", Program.Command("3.1"));
        Assert.Equal((0, 2), (Points, Lives));
    }

    [Fact]
    public void FallingOverScoresAndRemovesFailWhenUntouchedAndCostsALifeOnTouch()
    {
        Run("load 5", "3.1");
        Assert.Equal((1, 3), (Points, Lives));
        Assert.Null(GameObject.Find("Fail"));

        // Each empty command runs a frame between moves, so Player enters Fail's collider twice,
        // each time as a new overlap.
        Run("load 5", "", "move Player 0 3 0", "", "move Player 0 0 0", "", "move Player 0 3 0", "");
        Assert.StartsWith("scene 1", Program.Command("3.1"));
        Assert.Equal((0, 2), (Points, Lives));

        // At difficulty 6 the countdown starts at 10 and still runs down.
        Assert.StartsWith("scene 1", Run("load 10", "181", "load 5", "10.1"));
        Assert.Equal((1, 3), (Points, Lives));
    }

    [Fact]
    public void IceCreamGrowsEveryThirdPressAndScoresAtTwelve()
    {
        string screen = Run("load 6");
        for (int press = 1; press <= 12; press++)
        {
            screen = Program.Command("Space");
            if (press % 3 == 0) Assert.Contains("IceCream: cone" + press / 3, screen);
        }
        Assert.Equal((1, 3), (Points, Lives));

        // Space is down only in the first frame of each command, so these two commands are just
        // two presses; 3.5 s then ends the round.
        Assert.StartsWith("scene 1", Run("load 6", "Space 1", "Space 1", "3.5"));
        Assert.Equal((0, 2), (Points, Lives));
    }

    [Fact]
    public void BottlesScoreWhenAllAreDrunkAndFire1WithoutOneDrinksNothing()
    {
        // Fire1 at the origin reaches no bottle; at x = 2 only Bottle1 overlaps, and two presses
        // there drink just that one.
        Run("load 7", "Fire1", "move PlayerBottle 2 0 0", "Fire1", "Fire1");
        Assert.Equal(23, SceneManager.objects.Count(g => g.GetComponent<bottle>()));
        for (int k = 2; k <= 23; k++)
        {
            Program.Command($"move PlayerBottle {2 * k} 0 0");
            Program.Command("Fire1");
        }
        Assert.StartsWith("scene 7", Program.Command("move PlayerBottle 48 0 0"));
        Assert.StartsWith("scene 1", Program.Command("Fire1"));
        Assert.Equal((1, 3), (Points, Lives));

        Assert.StartsWith("scene 1", Run("load 7", "20.1"));
        Assert.Equal((0, 2), (Points, Lives));
    }

    [Fact]
    public void CoinScoresOnTheTargetAndCostsALifeOnTimeOut()
    {
        Assert.StartsWith("scene 1", Run("load 8", "", "Fire1", "1.5"));
        Assert.Equal((1, 3), (Points, Lives));

        // With the target moved off the coin's path, 7.1 s runs the round out.
        Assert.StartsWith("scene 1", Run("load 8", "", "move Target 5 5 5", "Fire1", "7.1"));
        Assert.Equal((0, 2), (Points, Lives));
    }

    [Fact]
    public void DodgeEnemiesTurnAtWallsAndTheRoundEndsThreeWays()
    {
        Run("load 9", "2");
        Assert.InRange(GameObject.Find("Enemy").transform.position.y, -6f, 6f);
        Assert.InRange(GameObject.Find("Enemy2").transform.position.x, -6f, 6f);

        // Reaching Finish at (8, 8) ends the round with a point.
        Assert.StartsWith("scene 1", Run("load 9", "", "move Player 8 8", ""));
        Assert.Equal((1, 3), (Points, Lives));

        Assert.StartsWith("scene 1", Run("load 9", "", "move Player 0 3", "0.5"));
        Assert.Equal((0, 2), (Points, Lives));

        // Doing nothing, the round is still open at 12.9 s and ends by 13.2 s with neither a point
        // nor a lost life.
        Assert.StartsWith("scene 9", Run("load 9", "12.9"));
        Assert.StartsWith("scene 1", Program.Command("0.3"));
        Assert.Equal((0, 3), (Points, Lives));
    }

    [Fact]
    public void TesterGivesAPointAndTakesALifeAfterThreeSeconds()
    {
        // Still on Tester at 2.9 s; by 3.1 s it has given a point, taken a life and opened the
        // chooser.
        Assert.StartsWith("scene 11", Run("load 11", "2.9"));
        Assert.StartsWith("scene 1 | UI: Points: 1 / Lives: 2", Program.Command("0.2"));
    }
}
