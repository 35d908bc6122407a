/*
 * Plays a game and checks the pause menu. Each way of pausing holds the falling block and shows
 * the score, and resuming lets it fall again. Settings, info, how-to-play, rate, exit, restart and
 * home each do their part, and the sound and music switches are saved. The four ways of pausing
 * run one after another in a single game, so each must leave Pause.pause false and the menu
 * disabled for the next.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class PauseTests : PlayerTest
{
    [Fact]
    public void ThePauseButtonPEscapeAndTheBackgroundPauseAndResumeGoesOn()
    {
        Play();
        var pause = Find<Pause>();
        // tap 990 1830 hits the pause button at world (5, 11.3); background sends
        // OnApplicationPause true and then false.
        foreach (var way in new[] { "tap 990 1830", "key P", "key Escape", "background" })
        {
            var block = Falling();
            Run(way, "wait 0.3");
            float y = block.transform.position.y;
            // The height read 0.3 seconds after pausing must be unchanged 0.5 seconds later, and
            // the score label shows the game's 0.
            Assert.Contains("MenuScoreLabel: Score: 0", Run("wait 0.5", "show"));
            Assert.True(Pause.pause, way);
            Assert.Equal(y, block.transform.position.y);

            Run("press Pause.pushResume", "wait 0.3");
            Assert.False(Pause.pause, way);
            Assert.False(pause.menu.enabled, way);
            Assert.True(block.transform.position.y < y);
        }

        // A resume before the menu has faded in, and a pause before it has faded out, both end.
        Run("key P", "wait 0.1", "press Pause.pushResume", "wait 0.3");
        Assert.False(Pause.pause);
        Run("key P", "wait 0.3", "press Pause.pushResume", "wait 0.1", "tap 990 1830", "wait 0.3");
        // An alpha of 1 means the pause tapped during the resume's fade-out ends with the menu
        // fully shown.
        Assert.Equal(1, pause.menuCanvas.alpha);
    }

    [Fact]
    public void SettingsSwitchSavedAndMuteAndInfoGoesBackToSettings()
    {
        Play();
        var screen = Run("key P", "press Pause.pushSettings", "wait 0.4", "show");
        Assert.Contains("SoundOn: [sound_on]", screen);
        Assert.Contains("SoundOnMusic: [music_on]", screen);

        screen = Run("press Pause.soundOn", "press Pause.soundMusicOn", "show");
        Assert.Contains("SoundOn: [sound_off]", screen);
        Assert.Contains("SoundOnMusic: [music_off]", screen);
        Assert.Contains("AudioMain: <main_theme, muted>", screen);
        Assert.True(Find<Game>().AudioSource.mute);
        // After both switches, the music source AudioMain and the Game and Pause sources are all
        // muted.
        Assert.True(Find<Pause>().AudioSource.mute);

        screen = Run("press Pause.PushInfo", "wait 0.4", "show");
        Assert.Contains("DesignedByInfoLabel: Developed by the Blocks team", screen);
        Assert.DoesNotContain("SoundsLabel", screen);
        Assert.Contains("SoundsLabel: Sounds", Run("press Pause.PushCloseInfo", "wait 0.4", "show"));
        // Closing info before its fade-in has run still lands back on settings, with the info
        // panel hidden.
        screen = Run("press Pause.PushInfo", "press Pause.PushCloseInfo", "wait 0.4", "show");
        Assert.Contains("SoundsLabel: Sounds", screen);
        Assert.DoesNotContain("DesignedByInfoLabel", screen);
        screen = Run("press Pause.pushCloseSettings", "wait 0.4", "show");
        Assert.Contains("SettingsLabel: Settings", screen);
        Assert.DoesNotContain("SoundsLabel", screen);

        // The next launch reads both switches as off from the save.
        Launch();
        Assert.False(DataHolder.holder.IsSoundTurn);
        Assert.False(DataHolder.holder.IsMusicTurn);
    }

    [Fact]
    public void HowToPlayOpensAndCloses()
    {
        Play();
        var screen = Run("key P", "press Pause.pushTutor", "wait 0.4", "show");
        Assert.Contains("TutorHeader: How to play", screen);
        Assert.Contains("TutorSecond: A full row of one colour or one number clears", screen);
        Assert.DoesNotContain("TutorHeader", Run("press Pause.pushCloseTutor", "wait 0.4", "show"));
    }

    [Fact]
    public void RateUsOpensTheAddressOfTheChosenLanguage()
    {
        Play();
        Assert.Contains("Application.OpenURL: https://feedback.example/forms/rate-en", Run("press Pause.RateUs"));
        CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
        // The culture set before Play decides which language's rating address RateUs opens.
        Play();
        Assert.Contains("Application.OpenURL: https://feedback.example/forms/rate-ru", Run("press Pause.RateUs"));
    }

    [Fact]
    public void ExitSendsTheAppToTheBackground()
    {
        Play();
        Assert.Contains("currentActivity.moveTaskToBack(True)", Run("key P", "press Pause.TapExit"));
    }

    [Fact]
    public void HomeGoesToTheMenuAndRestartStartsANewGame()
    {
        var game = Play();
        game.score = 40;
        Run("key P", "press Pause.pushRestart", "wait 0.1");
        Assert.Equal("Level", Engine.SceneName);
        Assert.Equal(0, Find<Game>().score);
        // Restart reloads Level with a score of 0 and leaves the game unpaused.
        Assert.False(Pause.pause);

        Run("press Pause.pushHome", "wait 0.1");
        Assert.Equal("GameOver", Engine.SceneName);
    }
}
