/*
 * Drives the level challenge dialog through the scene's buttons and checks the text, clock,
 * challenge flag, sound and game state after each click.
 */
using UnityEngine;
using Xunit;

public class DialogTests
{
    readonly MenuScene scene = new MenuScene();

    [Fact]
    public void StartShowsTheChallengeForTheSavedLevel()
    {
        scene.StartLevel(1, 1);
        // Level 1-1 has 120 seconds in timePerLevel; the text offers 120 - 20 = 100.
        Assert.Equal("Complete this levele in 100 seconds without any fault to earn bonus points.", scene.challengeText.text);
        scene.StartLevel(2, 3);
        // Episode 2, level 3 has 210 seconds, so the text offers 190.
        Assert.Equal("Complete this levele in 190 seconds without any fault to earn bonus points.", scene.challengeText.text);
    }

    [Fact]
    public void AcceptTakesTwentySecondsAndSetsTheChallenge()
    {
        scene.StartLevel(1, 1);
        // Moving to STORE first lets the test see the click bring the state back to GAMEPLAY.
        scene.game.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        Constants.ChallengeState = false;
        scene.Click("AcceptBtn");
        Assert.Equal(100f, scene.game.levelTime);
        Assert.True(Constants.ChallengeState);
        Assert.Null(GameObject.FindWithTag("Tutorial"));
        // StartLevel made a new AudioSource. One sound comes from the ChangeState above and one
        // from the click.
        Assert.Equal(2, scene.audio.played.Count);
        Assert.Equal(GameManager.GameState.GAMEPLAY, scene.game.gameState);
    }

    [Fact]
    public void CloseAndRejectClearTheChallengeAndKeepTheClock()
    {
        foreach (var button in new[] { "CloseBtn", "RejectBtn" })
        {
            scene.StartLevel(1, 2);
            scene.game.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
            // Set to true first, so clearing it on the click can be observed.
            Constants.ChallengeState = true;
            scene.Click(button);
            Assert.Equal(150f, scene.game.levelTime);
            Assert.False(Constants.ChallengeState);
            Assert.Null(GameObject.FindWithTag("Tutorial"));
            Assert.Equal(2, scene.audio.played.Count);
            Assert.Equal(GameManager.GameState.GAMEPLAY, scene.game.gameState);
        }
    }
}
