/*
 * xUnit tests that build scenes, send them the lines a user would type to the host, and compare
 * the screen text or the console output with what each job should give. PlayerPrefs is static, so
 * values a script sets in one scene are seen by the next scene in the same test even without a
 * Close. Closing a scene, directly or through StartAndClose, also sends OnDisable and writes them
 * to the file, as a quitting game does. The helpers start a fresh scene, close one, or capture
 * what a call prints.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, driving the scene as the host's Main does. The scripts share static state, so the
// tests of this one class run one at a time, each from empty PlayerPrefs.
public class GameTests
{
    /// <summary>
    /// Message lines as typed to the host; Coin names Player as the object touching the coin.
    /// </summary>
    private const string Attempt = "ChallengeAttempts.CountingPlaysChallenge";
    private const string Coin = "CoinCollector.OnTriggerEnter Player";
    private const string GameOver = "GameManager.GameOver";
    private const string Play = "GameManager.removeStartScreen";

    public GameTests()
    {
        // xUnit builds a new instance for every test, so this runs before each; clearing first
        // loads any file an earlier run saved, then empties the values in memory.
        PlayerPrefs.DeleteAll();
    }

    private static string Shows(params string[] shown)
    {
        // The header is fixed at timeScale 1, so any test comparing with it expects no speed-up.
        return string.Join("\n", shown.Prepend("-- screen, Time.timeScale 1 --"));
    }

    private static string Send(Scene scene, params string[] lines)
    {
        foreach (string line in lines)
            Assert.Null(scene.Send(line));
        return scene.Screen();
    }

    private static string Start(params string[] lines)
    {
        // No Close, so no OnDisable and no file write, though values set in memory still reach the
        // next scene.
        return Send(new Scene(), lines);
    }

    private static void StartAndClose(params string[] lines)
    {
        Scene scene = new Scene();
        Send(scene, lines);
        scene.Close();
    }

    private static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString().Replace(Environment.NewLine, "\n");
    }

    [Fact]
    public void StartScreenIsTheOnlyPictureUntilPlayBegins()
    {
        Scene scene = new Scene();
        Assert.Equal(Shows("[StartScreen]"), scene.Screen());
        // Play removes the start screen and shows the in-game score, still zero.
        Assert.Equal(Shows("scoreInGame: \" 0\""), Send(scene, Play));
    }

    [Fact]
    public void OnlyThePlayerScoresAtTheCoinAndTheGate()
    {
        Scene scene = new Scene();
        Assert.Equal(Shows("scoreInGame: \" 1\""), Send(scene, Play, Coin));
        Assert.Equal(Shows("scoreInGame: \" 2\""), Send(scene, "MyTrigger.OnTriggerEnter Player"));
        // Neither a rock at the coin nor the coin at the gate scores, so the score stays 2.
        Assert.Equal(Shows("scoreInGame: \" 2\""), Send(scene, "CoinCollector.OnTriggerEnter Rock", "MyTrigger.OnTriggerEnter Coin"));
        scene.Close();
        // A fresh scene starts at zero even after the previous one closed.
        Assert.Equal(Shows("scoreInGame: \" 0\""), Start(Play));
    }

    [Fact]
    public void SpeedUpStepsAtEachTenAndCapsFromOneHundredFifty()
    {
        Scene scene = new Scene();
        // Indexed by score: after the nth coin's Send, which includes its Update, index n holds
        // the speed; index 0 is unused and no Play is sent first.
        float[] timeScale = new float[161];
        for (int score = 1; score <= 160; score++)
        {
            scene.Send(Coin);
            timeScale[score] = Time.timeScale;
        }
        Assert.Equal(1, timeScale[9]);
        Assert.Equal(1.2f, timeScale[25]);
        Assert.Equal(1.7f, timeScale[75]);
        Assert.Equal(2.2f, timeScale[125]);
        Assert.Equal(2.5f, timeScale[150]);
        Assert.Equal(2.5f, timeScale[160]);
    }

    [Fact]
    public void BestScoreSavedInOneStartShowsAtTheNext()
    {
        StartAndClose(Coin, Coin, GameOver);
        // The best of 2 was written at Close, so the new scene shows it once its game is over.
        Assert.Contains("bestText: \" 2\"", Start(GameOver));
    }

    [Fact]
    public void GameOverRewardsOnlyANewBest()
    {
        Assert.Equal(Shows("scoreOnDeath: \" 1\"", "[RewardDeathScreenTexture]"), Start(Play, Coin, GameOver));
        // The first scene was never closed, yet PlayerPrefs in memory already hold a best of 1, so
        // the same score is no new best and the ordinary death screen shows.
        Assert.Equal(Shows("bestText: \" 1\"", "scoreOnDeath: \" 1\"", "[DeathScreenTexture]"), Start(Play, Coin, GameOver));
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void ChallengeAttemptsLastFromStartToStart()
    {
        // One attempt here, five more in the loop and one after it make seven, the count checked
        // at the end.
        StartAndClose(Attempt, "GameManager.CountingChallnegePlaysChallenge");
        Assert.Contains("AttemptsText: \"Attempt 1\"", Start(Play, GameOver));
        for (int attempts = 2; attempts <= 6; attempts++)
            StartAndClose(Attempt);
        // After six attempts the challenge-complete picture shows instead of the death screen; the
        // seventh attempt below brings the ordinary death screen back.
        Assert.Equal(Shows("bestText: \" 0\"", "[ChalllengeCompleteTexture]"), Start(Play, GameOver));
        StartAndClose(Attempt);
        Assert.Equal(Shows("bestText: \" 0\"", "scoreOnDeath: \" 0\"", "[DeathScreenTexture]"), Start(Play, GameOver));

        Scene scene = new Scene();
        Send(scene, "GameManager.NotonChallenge");
        // After NotonChallenge the scene answers that it has no such script, so this attempt is
        // not counted and the total stays 7.
        Assert.Equal("The scene has no " + Attempt, scene.Send(Attempt));
        scene.Close();
        Assert.Equal(7, PlayerPrefs.GetInt("ChallengeHighScore"));
    }

    [Fact]
    public void SharingShowsItsButtonsAndAddsFiveToTheScore()
    {
        Scene scene = new Scene();
        string shared = Send(scene, "GameManager.GameOverFB", "GameManager.GameOverTW");
        Assert.Contains("[FBScreenshotButton]", shared);
        Assert.Contains("[TWScreenshotButton]", shared);
        Assert.Equal(Shows("[StartScreen]"), Send(scene, "GameManager.NoSharring"));
        // One coin plus five for sharing gives 6.
        Assert.Equal(Shows("scoreInGame: \" 6\""), Send(scene, Play, Coin, "GameManager.AddFiveShare"));
        scene.Close();
        Start("GameManager.AddFiveShare");
        Assert.Equal(6, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void HowToVideoPlaysFullScreenUntilTapped()
    {
        Scene scene = new Scene();
        // The movie line is the second line printed during the message.
        Assert.Matches(@"^\[movie player\] .+\.mp4 full screen, CancelOnInput$", Printed(() => scene.Send("GameManager.PlayVideo")).Split('\n')[1]);
    }

    [Fact]
    public void DonateOpensTheDonationPageAndShowsItsInfo()
    {
        Scene scene = new Scene();
        // Only the start of the opened address is checked.
        Assert.StartsWith("[open URL] https://cafdonate.cafonline.org/", Printed(() => scene.Send("GameManager.LinktoDonate")));
        Send(scene, GameOver, Play);
        Assert.Equal(Shows("bestText: \" 0\"", "[DeathScreenTexture]", "[DonateInfoPic]"), Send(scene, "GameManager.ShowDonateInfo"));
        Assert.Equal(Shows("bestText: \" 0\"", "[DeathScreenTexture]"), Send(scene, "GameManager.HideDonateInfo"));
    }

    [Fact]
    public void ChallengeWaitPictureShowsAndHides()
    {
        Scene scene = new Scene();
        Send(scene, GameOver, Play);
        Assert.Equal(Shows("bestText: \" 0\"", "[DeathScreenTexture]", "[ChallenegwaitPic]"), Send(scene, "GameManager.ShowChallngeWait"));
        Assert.Equal(Shows("bestText: \" 0\"", "[DeathScreenTexture]"), Send(scene, "GameManager.HideChallngeWait"));
    }

    [Fact]
    public void EachResetWipesTheBestAndTheChallengeCounts()
    {
        // The same setup, reset and check run once for each reset message.
        foreach (string reset in new[] { "GameManager.removeplayerprefs", "ChallengeAttempts.ChallengeTakenResetScores" })
        {
            // Builds a saved best and a counted challenge attempt for the reset to wipe.
            StartAndClose(Coin, GameOver, Attempt, "GameManager.CountingChallnegePlaysChallenge");
            StartAndClose(reset);
            // A best of 0 and no AttemptsText line show that both the best and the attempt count
            // are gone.
            Assert.Equal(Shows("bestText: \" 0\"", "scoreOnDeath: \" 0\"", "[DeathScreenTexture]"), Start(Play, GameOver));
        }
    }

    [Fact]
    public void DeathCheckLogsTheFloorAndTheCoinOnly()
    {
        Scene scene = new Scene();
        // The captured console output must be exactly this one line.
        Assert.Equal("Hit the floor\n", Printed(() => scene.Send("Test_Death.OnCollisionEnter Floor")));
        // The label comes from the GUI pass that follows the message and stays listed until the
        // next message.
        Assert.Equal(Shows("[StartScreen]", "label [textureToDisplay] at 10,40"), scene.Screen());
        Assert.Equal("Hit the Coin\n", Printed(() => scene.Send("Test_Death.OnCollisionEnter Coin")));
        // Any other name prints nothing.
        Assert.Equal("", Printed(() => scene.Send("Test_Death.OnCollisionEnter Rock")));
    }
}
