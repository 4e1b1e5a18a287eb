/*
 * Tests of what a level shows: its objective and instruction texts and colours, the buttons placed
 * against the screen edges, saved progress on completion, and where the next, refresh and back
 * buttons lead.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void LevelShowsItsTextAndSomeGoalsMoveTheObjectives()
    {
        gameControl game = Play.Level(3, () => { });
        Engine.Frames(1);
        Assert.Equal("Disconnect balls", game.objectives.text);
        Assert.Equal(colors.black, game.objectives.color);
        Assert.Equal("Black balls are static and attract all other balls \n Gray balls repel them", game.instructions.text);
        Assert.Equal(colors.gray, game.instructions.color);
        Assert.Equal(colors.white, Camera.main.backgroundColor);
        // Kept to compare with the position of a padded objective below.
        Vector3 centred = game.objectives.transform.position;

        game = Play.Level(18, () => Play.Goal<GreenBallGoal>().greenBall = Scenes.Ball(3, 0f, 0f));
        Engine.Frames(1);
        Assert.Equal("    Remove the green ball", game.objectives.text);
        // Level 18's text is padded with four spaces and sits more than two units left of level
        // 3's.
        Assert.True(game.objectives.transform.position.x < centred.x - 2f);
    }

    [Fact]
    public void CompletedLevelSavesProgressAndShowsTheNextButton()
    {
        GameObject ball = null;
        gameControl game = Play.Level(7, () => Play.Goal<BallRemovedGoal>().ball = ball = Scenes.Ball(4, 0f, 0f));
        Engine.Seconds(1f);
        game.removeBall(ball);
        // Completion shows between 1.9 and 2.1 seconds after the ball goes.
        Engine.Seconds(1.9f);
        Assert.NotEqual("Well done!", game.objectives.text);

        Engine.Seconds(0.2f);
        Assert.Equal("Well done!", game.objectives.text);
        Assert.Equal("", game.instructions.text);
        // The saved level becomes the one after level 7.
        Assert.Equal(8, PlayerPrefs.GetInt("userLevel"));
        Assert.Null(GameObject.Find("refresh-icon"));
        Vector3 next = GameObject.Find("next(Clone)").transform.position;
        // The next button sits half a unit in from the right edge of the view, at y -4.5.
        Assert.Equal(Camera.main.ViewportToWorldPoint(new Vector3(1f, 0f, 0f)).x - 0.5f, next.x, 3);
        Assert.Equal(-4.5f, next.y, 3);

        // Completing a lower level afterwards leaves the saved 8 as it was.
        levelsControl.currentLevel = 2;
        game.levelCompleted();
        Assert.Equal(8, PlayerPrefs.GetInt("userLevel"));
    }

    [Fact]
    public void ButtonsGoToTheNextLevelReloadOrBackToTheMenu()
    {
        gameControl game = Play.Level(40, () => { });
        Engine.Frames(1);
        Vector3 corner = Camera.main.ViewportToWorldPoint(Vector3.zero);
        Assert.Equal(corner.x + 0.5f, GameObject.Find("back").transform.position.x, 3);
        // Back and refresh mirror each other, half a unit inside the left and right edges.
        Assert.Equal(-corner.x - 0.5f, GameObject.Find("refresh-icon").transform.position.x, 3);

        Play.Tap(GameObject.Find("refresh-icon"));
        Engine.Frames(1);
        Assert.NotSame(game, Object.FindObjectOfType<gameControl>());
        Assert.Equal("Create two green balls", Play.Objectives);

        Object.FindObjectOfType<gameControl>().levelCompleted();
        Engine.Frames(1);
        // Level 40 is the last, so next goes back to the menu and sets the current level to 0.
        Play.Tap(GameObject.Find("next(Clone)"));
        Assert.Equal(0, levelsControl.currentLevel);
        Assert.NotNull(Object.FindObjectOfType<menuControl>());

        Play.Level(5, () => { });
        Engine.Frames(1);
        Play.Tap(GameObject.Find("back"));
        Assert.Equal(0, levelsControl.currentLevel);
        Assert.NotNull(Object.FindObjectOfType<menuControl>());
    }
}
