/*
 * Launches the menu scene and checks what Show prints: the title, the play button and the best
 * score in the system language, the settings, info and how-to-play panels, the leaderboard and
 * achievement lists, exit, and a label that follows the language. Show hides whatever sits under a
 * canvas group with alpha 0, so each press that opens or closes a panel is followed by a wait that
 * lets its fade finish.
 */
using System.Globalization;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : PlayerTest
{
    [Fact]
    public void FirstLaunchShowsTheTitlePlayAndBestScoreInTheSystemLanguageWithSavedSettings()
    {
        Launch();
        DataHolder.holder.setScore(250);
        DataHolder.holder.TurnMusic();
        CultureInfo.CurrentCulture = new CultureInfo("ru-RU");

        // The first launch saved 250 and music off. With the culture switched to Russian, the
        // second launch shows the saved best in Russian, mutes the theme and shows the music-off
        // icon.
        Launch();

        var screen = Run("show");
        Assert.Contains("GameNameLabel: [title]", screen);
        Assert.Contains("Button: [play]", screen);
        Assert.Contains("MaxScore: Рекорд: 250", screen);
        Assert.Contains("MenuSystem: <main_theme, muted>", screen);
        Assert.Equal("music_off", Find<MenuSystem>().musicOnBtn.GetComponent<Image>().sprite.name);
        Assert.DoesNotContain("GameOverLabel", screen);
    }

    [Fact]
    public void PlayFadesOutTheMenuAndLoadsTheLevel()
    {
        Launch();
        var menu = Find<MenuSystem>();

        // PlayAgain prints nothing and only starts the fade: the canvas alpha is partway and the
        // menu scene stays. The 0.4-second wait then loads Level and logs RestartGameCount with
        // count 0.
        Assert.Equal("", Run("press MenuSystem.PlayAgain"));
        Assert.InRange(menu.menuCanvas.alpha, 0.01f, 0.99f);
        Assert.Equal("GameOver", Engine.SceneName);

        Assert.Contains("Analytics: RestartGameCount count=0", Run("wait 0.4"));
        Assert.Equal("Level", Engine.SceneName);

        // Play while the main screen is still fading back in from settings.
        Launch();
        Run("press MenuSystem.TapSettings", "wait 0.4", "press MenuSystem.TapCloseSettings", "wait 0.1", "press MenuSystem.PlayAgain", "wait 0.4");
        Assert.Equal("Level", Engine.SceneName);
    }

    [Fact]
    public void APressBeforeTheMenuHasFadedInIsIgnored()
    {
        // Without Launch's 1.1-second wait the menu has not faded in, so the press leaves the menu
        // scene in place.
        Engine.Launch("GameOver");
        Run("press MenuSystem.PlayAgain", "wait 0.5");
        Assert.Equal("GameOver", Engine.SceneName);
    }

    [Fact]
    public void SettingsSwitchSavedAndMuteTheMusic()
    {
        Launch();
        Assert.Contains("SoundOn: [sound_on]", Run("press MenuSystem.TapSettings", "wait 0.4", "show"));

        // The switches change their icons and mute the menu's theme at once, and the next Launch
        // shows them switched, read from the save.
        var screen = Run("press MenuSystem.soundOn", "press MenuSystem.musicOn", "show");
        Assert.Contains("SoundOn: [sound_off]", screen);
        Assert.Contains("SoundOnMusic: [music_off]", screen);
        Assert.Contains("MenuSystem: <main_theme, muted>", screen);

        Launch();
        screen = Run("press MenuSystem.TapSettings", "wait 0.4", "show");
        Assert.Contains("SoundOn: [sound_off]", screen);
        Assert.Contains("SoundOnMusic: [music_off]", screen);

        screen = Run("press MenuSystem.TapCloseSettings", "wait 0.4", "show");
        Assert.DoesNotContain("SoundOn", screen);
        Assert.Contains("Button: [play]", screen);
    }

    [Fact]
    public void InfoAndHowToPlayOpenAndClose()
    {
        Launch();
        // Info opens from settings and hides the settings panel, whose MusicLabel is no longer
        // shown.
        var screen = Run("press MenuSystem.TapSettings", "press MenuSystem.TapInf", "wait 0.4", "show");
        Assert.Contains("InfHeader: Developed by the Blocks team", screen);
        Assert.DoesNotContain("MusicLabel", screen);

        // Presses can follow one another without waits; the single wait lets the last panel fade
        // in.
        screen = Run("press MenuSystem.TapCloseInf", "press MenuSystem.TapCloseSettings", "press MenuSystem.TapTutor", "wait 0.4", "show");
        Assert.Contains("TutorHeader: How to play", screen);
        Assert.Contains("TutorFirst: Equal numbers merge into the next number", screen);
        Assert.DoesNotContain("InfHeader", screen);

        screen = Run("press MenuSystem.TapCloseTutor", "wait 0.4", "show");
        Assert.DoesNotContain("TutorHeader", screen);
        Assert.Contains("Button: [play]", screen);
    }

    [Fact]
    public void LeaderboardAndAchievementsShowWhatWasReported()
    {
        Launch();
        // A score reported straight to Social is what TapTop's leaderboard prints as best.
        Social.ReportScore(40, GPGSIds.leaderboard_top, success => { });

        Assert.Contains($"Leaderboard: {GPGSIds.leaderboard_top} best 40", Run("press MenuSystem.TapTop"));
        Assert.Contains("Achievements:", Run("press MenuSystem.TapAchivement"));
    }

    [Fact]
    public void ExitButtonAndEscapeSendTheAppToTheBackground()
    {
        Launch();
        // The exit button and Escape both send the Android activity to the back.
        Assert.Contains("currentActivity.moveTaskToBack(True)", Run("press MenuSystem.TapExit"));
        Assert.Contains("currentActivity.moveTaskToBack(True)", Run("key Escape"));
    }

    [Fact]
    public void ALocalizedLabelFollowsTheLanguage()
    {
        CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
        Launch();
        Assert.Contains("HowToPlayLabel: Как играть", Run("show"));

        // Switching the language at run time changes the label under the same key without a new
        // launch.
        LanguageManager.Instance.ChangeLanguage("en");
        Assert.Contains("HowToPlayLabel: How to play", Run("show"));
    }
}
