/*
 * Checks the cartridge screen where a level is picked: its language-dependent labels, cameras and
 * buttons, the cursor's moves and the start of a level. Boot clears PlayerPrefs, so each test sets
 * the level flags it needs; a flag's key is the level number followed by the world number.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : GameTest
{
    static bool Interactable(string name) => Find(name).GetComponent<Selectable>().interactable;

    [Fact]
    public void CartridgeScreenOpensTheLevelSelect()
    {
        Boot("de-DE");
        Do("wait 3.04");
        Time.timeScale = 0;
        Do("click 3", "wait 0.06");
        Assert.Equal(1, Time.timeScale);
        // World 3 is named as the second bonus world, here in German.
        Assert.Equal("Bonuslevel 2", TextOf("CurrentWorld"));
        Assert.Equal("Weiter", TextOf("Resume"));
        Assert.Equal("Nochmal spielen?", TextOf("PlayAgainSure"));
        foreach (string label in new[] { "Trd", "FFst", "TSnd" }) Assert.NotNull(Find(label));
        Assert.Null(Find("MainCamera"));
        Assert.NotNull(Find("CartridgeCamera"));
        Assert.NotNull(Find("LevelSelect"));
        Assert.False(Interactable("Fire1") || Interactable("Fire2") || Interactable("Pause"));
        Assert.True(Interactable("Menu"));
        // The cartridge model appears between 0.5 s and 0.56 s after the click, and its animator
        // is turned on between 0.56 s and 0.76 s.
        Do("wait 0.44");
        Assert.Null(Find("CartridgeModel"));
        Do("wait 0.06");
        Assert.NotNull(Find("CartridgeModel"));
        Assert.False(Find("CartridgeAnimator").GetComponent<Animator>().enabled);
        Do("wait 0.2");
        Assert.True(Find("CartridgeAnimator").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void CartridgeLabelsAreRussianForRussianSystems()
    {
        Cartridge("2", "uk-UA");
        foreach (string label in new[] { "SndRU", "FFstRU", "TTrdRu" }) Assert.NotNull(Find(label));
        Assert.Null(Find("Snd"));
        Assert.Equal("Бонусні рівні 1", TextOf("CurrentWorld"));
    }

    [Fact]
    public void ArrowsMoveTheCursorByTheSavedLevelFlags()
    {
        Cartridge();
        Assert.Equal(1, MenuNavigate.currLevelSelected);
        Do("click Right");
        // Right needs the flag of the level before its target, so it stays on 1 until key "11" is
        // set.
        Assert.Equal(1, MenuNavigate.currLevelSelected);
        PlayerPrefs.SetInt("11", 1);
        Do("click Right");
        Assert.Equal(2, MenuNavigate.currLevelSelected);
        // Left and Right wrap between 1 and 36, as do Up and Down from those ends.
        Do("click Left", "click Left");
        Assert.Equal(36, MenuNavigate.currLevelSelected);
        Do("click Right");
        Assert.Equal(1, MenuNavigate.currLevelSelected);
        Do("click Up");
        Assert.Equal(36, MenuNavigate.currLevelSelected);
        Do("click Down");
        Assert.Equal(1, MenuNavigate.currLevelSelected);
    }

    [Fact]
    public void VerticalMovesNeedTheFlagOfTheLevelBeforeTheTarget()
    {
        Cartridge("2");
        MenuNavigate.currLevelSelected = 5;
        Do("click Down");
        Assert.Equal(5, MenuNavigate.currLevelSelected);
        PlayerPrefs.SetInt("112", 1);
        Do("click Down");
        // Down from 5 goes to 12, so it waits for the flag of level 11 in world 2, key "112"; Up
        // from 12 to 5 waits for key "42".
        Assert.Equal(12, MenuNavigate.currLevelSelected);
        Do("click Up");
        Assert.Equal(12, MenuNavigate.currLevelSelected);
        PlayerPrefs.SetInt("42", 1);
        Do("click Up");
        Assert.Equal(5, MenuNavigate.currLevelSelected);
        MenuNavigate.currLevelSelected = 30;
        Do("click Down");
        // Down from 30 ends on 36, and Up from 8 on 1, with no flag set for either.
        Assert.Equal(36, MenuNavigate.currLevelSelected);
        MenuNavigate.currLevelSelected = 8;
        Do("click Up");
        Assert.Equal(1, MenuNavigate.currLevelSelected);
    }

    [Fact]
    public void LevelButtonStartsThatLevel()
    {
        Cartridge("2");
        Do("click 3", "wait 0.04");
        Assert.Equal(3, GameLevelProgress.currLevel);
        Assert.Equal("Level 3", TextOf("StartLevelText"));
        Assert.NotNull(Find("World2"));
        Assert.Null(Find("LevelSelect"));
        // Pause and Menu stay off until the Scripts object arrives, between 2.0 s and 2.04 s after
        // the click.
        Assert.False(Interactable("Pause") || Interactable("Menu"));
        Do("wait 1.96");
        Assert.Null(Find("Scripts"));
        Do("wait 0.04");
        Assert.NotNull(Find("Scripts"));
        Assert.Null(Find("StartLevel"));
        Assert.True(Interactable("Pause") && Interactable("Menu"));
    }
}
