/*
 * Checks the splash and main menu: language from the system culture, saved progress and high
 * score, aspect correction, the sound and vibration switches, the exit dialog and world buttons.
 * The restart test runs the built program twice in one temporary directory, feeding commands on
 * standard input.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashFollowsTheSystemLanguageAndLoadsTheMenu()
    {
        Boot("be-BY");
        Do("wait 0.02");
        Assert.Equal(Languages.Russian, Localisation.CurrentLanguage);
        Assert.NotNull(Find("RuSplash"));
        Assert.Null(Find("EngSplash"));
        // The menu scene replaces the splash between 2.92 s and 3.02 s.
        Do("wait 2.9");
        Assert.Equal(0, SceneManager.loadedScene);
        Do("wait 0.1");
        Assert.Equal(1, SceneManager.loadedScene);
    }

    /// <summary>
    /// Ukrainian keeps the Russian splash, and Japanese, a language with no texts of its own here,
    /// falls back to English.
    /// </summary>
    [Theory]
    [InlineData("uk-UA", Languages.Ukrainian, "RuSplash")]
    [InlineData("zh-CN", Languages.Chinese, "EngSplash")]
    [InlineData("ja-JP", Languages.English, "EngSplash")]
    public void EachSystemLanguageGetsItsTextsAndSplash(string lang, Languages language, string splash)
    {
        Boot(lang);
        Do("wait 0.02");
        Assert.Equal(language, Localisation.CurrentLanguage);
        Assert.NotNull(Find(splash));
    }

    [Fact]
    public void MenuOpensInTheLanguageWithNoSavedGame()
    {
        Boot("ru-RU");
        Do("wait 3.04");
        Assert.Equal("Звук", TextOf("Sound"));
        Assert.Equal("Вкл", TextOf("SoundState"));
        Assert.NotNull(Find("FstRU"));
        Assert.Null(Find("FstEng"));
        Assert.Equal("0%", TextOf("PassedPercent"));
        Assert.Equal("20 000", TextOf("Hiscore"));
    }

    [Fact]
    public void MenuShowsTheSavedProgressAndHiScore()
    {
        Boot();
        PlayerPrefs.SetInt("PassedLevelsInt", 10);
        PlayerPrefs.SetInt("HiScore", 25000);
        Do("wait 3.04");
        // 10 passed levels show as 9.52%, which is 10 of 105 rounded to two decimals.
        Assert.Equal("9.52%", TextOf("PassedPercent"));
        Assert.Equal("25000", TextOf("Hiscore"));
        Assert.NotNull(Find("FstEng"));
    }

    /// <summary>
    /// 1100 by 600 gets height 644, near 1024 by 600; 480 by 310 gets width 465, 3 to 2; 1280 by
    /// 700 is kept and sets aspectSamsung; 1920 by 1080 is kept.
    /// </summary>
    [Theory]
    [InlineData(1100, 600, 1100, 644, false)]
    [InlineData(480, 310, 465, 310, false)]
    [InlineData(1280, 700, 1280, 700, true)]
    [InlineData(1920, 1080, 1920, 1080, false)]
    public void MenuCorrectsScreensOffTheKnownAspects(int width, int height, int newWidth, int newHeight, bool samsung)
    {
        Boot();
        Screen.SetResolution(width, height, true);
        Do("wait 3.04");
        Assert.Equal((newWidth, newHeight), (Screen.width, Screen.height));
        Assert.Equal(samsung, CameraAspect.aspectSamsung);
    }

    [Fact]
    public void SoundAndVibrationSwitchesSurviveARestart()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        // Closing standard input ends the commands, so the run can finish and ReadToEnd returns
        // all it printed.
        string Run(string input)
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"))
            { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
            using Process host = Process.Start(start);
            host.StandardInput.Write(input);
            host.StandardInput.Close();
            return host.StandardOutput.ReadToEnd();
        }
        // The first run turns both switches off, which it saves to PlayerPrefs.txt in the working
        // directory.
        Run("wait 3.04\nclick Sound\nclick Vibro\n");
        Assert.Contains("Sound\t00", File.ReadAllText(Path.Combine(dir, "PlayerPrefs.txt")));
        // The second run, from the same directory, shows both off at start, then Sound back on.
        string shown = Run("wait 3.04\nshow\nclick Sound\nshow\n");
        Assert.Contains("SoundState (0, 0, 0) \"Off\"", shown);
        Assert.Contains("VibroState (0, 0, 0) \"Off\"", shown);
        Assert.Contains("SoundState (0, 0, 0) \"On\"", shown);
    }

    [Fact]
    public void SoundSwitchSetsTheListenerVolume()
    {
        Boot();
        // Sound writes its state as a string, "00" off and "01" on, and sets the listener volume
        // to 0 or 1.
        Do("wait 3.04", "click Sound");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("00", PlayerPrefs.GetString("Sound"));
        Do("click Sound", "click Vibro");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("01", PlayerPrefs.GetString("Sound"));
        Assert.Equal("00", PlayerPrefs.GetString("Vibro"));
    }

    [Fact]
    public void EscapeShowsTheExitDialogNoHidesItYesQuits()
    {
        Boot();
        Do("wait 3.04", "key escape", "wait 0.02", "unkey escape");
        Assert.NotNull(Find("ExitDialog"));
        Do("click No", "wait 0.02");
        Assert.Null(Find("ExitDialog"));
        // Yes with the dialog closed does not quit; it does once escape opens the dialog again.
        Do("click Yes");
        Assert.False(SceneManager.quit);
        Do("key escape", "wait 0.02", "click Yes");
        Assert.True(SceneManager.quit);
    }

    [Fact]
    public void WorldButtonChoosesTheWorldAndLoadsTheGame()
    {
        Boot();
        Do("wait 3.04", "click 2", "wait 0.02");
        Assert.Equal("2", GameLevelProgress.currWorld);
        Assert.Equal(2, SceneManager.loadedScene);
    }
}
