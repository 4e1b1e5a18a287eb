/*
 * Tests of the menu scene: the title screen, the level pages built from the saved level, the music
 * object kept across loads, and quitting with Escape.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TitleTurnsToLevelSelectOnAnyClickAndStaysSo()
    {
        Play.Menu();
        Assert.True(Play.Shows("T H E   F O R C E") && Play.Shows("by Example Games") && Play.Shows("Click to play"));
        Assert.False(Play.Shows("Choose level"));

        // Any point counts; a click near the corner is enough.
        Engine.Click(10f, 10f);
        Engine.Frames(1);
        Assert.True(Play.Shows("Choose level") && Play.Shows("1"));
        Assert.False(Play.Shows("Click to play"));

        // Reloading scene 0 goes straight to level select, as the clicked state outlives the load;
        // Play.Reset is where the tests clear it.
        Engine.Load(0);
        Engine.Frames(1);
        Assert.True(Play.Shows("Choose level"));
    }

    [Fact]
    public void LevelSelectOpensOnHighestUnlockedPageAndLoadsOnlyUnlockedLevels()
    {
        Play.Menu();
        // Set before reloading so the menu reads 25 as the highest unlocked level.
        PlayerPrefs.SetInt("userLevel", 25);
        Engine.Load(0);
        int loaded = 0;
        // Scene 21 is registered only to record that it was loaded.
        Engine.Register(21, () => loaded = 21);
        Engine.Frames(1);
        Play.Press("<size=20>Click to play</size>");

        // The page for 21 to 40 opens; 25 is unlocked and black, 26 locked and gray.
        Assert.Equal(colors.black, Engine.buttons.Find(b => b.text == "25").color);
        Assert.Equal(colors.gray, Engine.buttons.Find(b => b.text == "26").color);
        Assert.True(Play.Shows("40") && Play.Shows("(new levels are coming soon)"));
        Assert.False(Play.Shows("20") || Play.Shows("next"));

        // A locked level loads nothing.
        Play.Press("30");
        Assert.Equal(0, loaded);
        Play.Press("prev");
        Assert.True(Play.Shows("1") && Play.Shows("20") && Play.Shows("next"));
        Assert.False(Play.Shows("21") || Play.Shows("(new levels are coming soon)"));

        Play.Press("next");
        Play.Press("21");
        Assert.Equal(21, loaded);
        Assert.Equal(21, levelsControl.currentLevel);
    }

    [Fact]
    public void MusicIsMadeOnceAndKeptAcrossLoads()
    {
        Play.Menu();
        GameObject music = GameObject.Find("music(Clone)");
        Engine.Load(0);
        Engine.Frames(1);

        Assert.Same(music, GameObject.Find("music(Clone)"));
        // The second load makes no second music object.
        Assert.Single(Engine.FindAll<Transform>().FindAll(t => t.gameObject.name == "music(Clone)"));
    }

    [Fact]
    public void EscapeQuitsInTheMenuAndInALevel()
    {
        Play.Menu();
        Engine.Key(KeyCode.Escape);
        Engine.Frames(1);
        Assert.True(Engine.quit);

        Play.Level(1, () => { });
        Engine.Frames(1);
        Assert.False(Engine.quit);
        // Escape quits from a level too.
        Engine.Key(KeyCode.Escape);
        Engine.Frames(1);
        Assert.True(Engine.quit);
    }
}
