/*
 * Tests of the level goals: each builds a level through Play.Level, places balls, holes or walls,
 * attaches a goal component with its target objects set, then advances engine time and reads the
 * objectives text. Several goals move through steps, so the text is checked at points in time as
 * well as at the end. Play.Level resets engine and game state first, so each level in a test
 * starts fresh.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GoalTests
{
    [Fact]
    public void ContactGoalsWinByRealContactsAndChainTheirSteps()
    {
        GameObject red = null;
        // Two red balls half a unit apart; the goal watches only the first one.
        Play.Level(1, () => { red = Scenes.Ball(2, -0.25f, 0f); Scenes.Ball(2, 0.25f, 0f); Play.Goal<LonelyBallLevel>().ball = red; });
        Engine.Seconds(0.25f);
        // At a quarter second the reds touch; by about four seconds same-type repulsion has pushed
        // them apart and the goal counts the red as alone.
        Assert.Single(red.GetComponent<ballControl>().adjacentBalls);
        Engine.Seconds(3.9f);
        Assert.Empty(red.GetComponent<ballControl>().adjacentBalls);
        Assert.Equal("Well done!", Play.Objectives);

        Play.Level(6, () =>
        {
            // Four black balls at the corners of a 6 by 4 box; each red lands at 7/6 of its
            // black's x, so a black at x 3 gets a red at 3.5 and one at -3 gets one at -3.5.
            GameObject[] blacks = { Scenes.Ball(1, 3f, 2f), Scenes.Ball(1, -3f, -2f), Scenes.Ball(1, 3f, -2f), Scenes.Ball(1, -3f, 2f) };
            foreach (GameObject black in blacks)
                Scenes.Ball(2, black.transform.position.x * 7f / 6f, black.transform.position.y);
            Play.Goal<ChainedBallsLevel>().balls = blacks;
        });
        // The objective steps through the blacks one at a time: left bottom first, then left top,
        // then done.
        Engine.Seconds(3.1f);
        Assert.Equal("Attach a ball to the left bottom black/gray ball", Play.Objectives);
        Engine.Seconds(4f);
        Assert.Equal("Attach a ball to the left top black/gray ball", Play.Objectives);
        Engine.Seconds(2f);
        Assert.Equal("Well done!", Play.Objectives);
    }

    [Fact]
    public void HoleGoalsWinInStepsAndHoldBackForTheWrongOccupant()
    {
        Play.Level(9, () =>
        {
            TopCircleThenBottomLevel goal = Play.Goal<TopCircleThenBottomLevel>();
            goal.topCircle = Scenes.Hole(0f, 3f, 0.6f);
            goal.bottomCircles = new[] { Scenes.Hole(-3f, -3f, 0.6f), Scenes.Hole(3f, -3f, 0.6f) };
            Scenes.Ball(1, 0f, 3f);
            Scenes.Ball(1, -3f, -3f);
            Scenes.Ball(1, 3f, -3f);
        });
        // A black ball sits in each hole; by 2.5 s the top step is done and the text has moved on
        // to the bottom holes.
        Engine.Seconds(2.5f);
        Assert.Equal("Trap balls in bottom circles", Play.Objectives);
        Engine.Seconds(1f);
        Assert.Equal("Well done!", Play.Objectives);

        Play.Level(34, () =>
        {
            Scenes.Hole(0f, 0f, 0.6f);
            // The listed ball is type 3, the colour the tap tests call green; it is trapped within
            // a second, yet five seconds on the red/orange objective still stands.
            Play.Goal<RedBallsTrappedGoal>().redBalls = new[] { Scenes.Ball(3, 0f, 0f) };
        });
        Engine.Seconds(1f);
        Assert.True(ballList.balls[0].GetComponent<ballControl>().isTrapped);
        Engine.Seconds(4f);
        Assert.Equal("Trap red/orange balls in circles", Play.Objectives);
    }

    static void PlayWithinMoves(int clicks)
    {
        Play.Level(33, () =>
        {
            Play.Goal<CircleTrapWithinMovesGoal>().circle = Scenes.Hole(0f, 0f, 0.6f);
            Scenes.Ball(1, 0f, 0f);
        });
        // At 1024 by 768, screen point (100, 600) is about 5.4 units left of and 2.8 above the
        // camera, away from the centre ball.
        for (int i = 0; i < clicks; i++)
        {
            Engine.Click(100f, 600f);
            Engine.Frames(1);
        }
        Engine.Seconds(4f);
    }

    [Fact]
    public void MoveLimitedGoalWinsWithinFiveClicksOnly()
    {
        PlayWithinMoves(5);
        Assert.Equal("Well done!", Play.Objectives);
        // A sixth click turns the result to Try again, which is still shown three seconds later.
        PlayWithinMoves(6);
        Assert.Equal("Try again", Play.Objectives);
        Engine.Seconds(3f);
        Assert.Equal("Try again", Play.Objectives);
    }

    [Fact]
    public void RemovalGoalsWinOnceTheBallsAreGoneButKeepTheGreenOne()
    {
        GameObject red = null, green = null;
        gameControl game = Play.Level(31, () =>
        {
            RedBallsRemovedGoal goal = Play.Goal<RedBallsRemovedGoal>();
            goal.redBalls = new[] { red = Scenes.Ball(2, -3f, 0f) };
            goal.greenBall = green = Scenes.Ball(3, 3f, 0f);
        });
        Engine.Seconds(1f);
        game.removeBall(red);
        game.removeBall(green);
        Engine.Seconds(4f);
        Assert.Equal("Destroy (only) red/orange balls", Play.Objectives);

        game = Play.Level(15, () => { Scenes.Ball(4, -3f, 0f); Scenes.Ball(4, 3f, 0f); Play.Goal<NoBallsLeftLevel>(); });
        Engine.Seconds(1f);
        // ToArray copies the list first, since tapping a brown ball removes it from
        // ballList.balls.
        foreach (GameObject ball in ballList.balls.ToArray())
            Play.Tap(ball);
        Engine.Seconds(3f);
        Assert.Equal("Well done!", Play.Objectives);
    }

    [Fact]
    public void PinkGoalStepsOnAndSquareGoalWaitsForItsWalls()
    {
        GameObject black = null;
        gameControl game = Play.Level(21, () =>
        {
            Play.Goal<PinkBallFewBallsGoal>().ball = Scenes.Ball(2, 0.5f, 0f);
            Scenes.Ball(-5, 0f, 0f);
            black = Scenes.Ball(1, -5f, 3f);
            Scenes.Ball(1, 5f, 3f);
        });
        // Type -5 is pink: it turns the touching red pink, and the instructions move on to the
        // violet step while the objective text stays.
        Engine.Seconds(2.5f);
        Assert.Equal("Destroy a pink ball", game.objectives.text);
        Assert.Equal("Violet balls destroy other balls", game.instructions.text);
        Engine.Seconds(2f);
        Assert.Equal("Destroy a pink ball", game.objectives.text);
        // Removing one of the two blacks finishes the goal.
        game.removeBall(black);
        Engine.Seconds(2f);
        Assert.Equal("Well done!", game.objectives.text);

        GameObject red = null;
        game = Play.Level(21, () => { Play.Goal<PinkBallFewBallsGoal>().ball = red = Scenes.Ball(2, 3f, 0f); Scenes.Ball(-5, -3f, 0f); });
        Engine.Seconds(1f);
        // Here the red is removed before the pink reaches it, and the objective then reads as
        // asking for it to be pinked.
        game.removeBall(red);
        Engine.Seconds(4f);
        Assert.Equal("Pink the red/orange ball", game.objectives.text);

        GameObject wrong = null;
        Play.Level(32, () =>
        {
            TwoBallsInSquareGoal goal = Play.Goal<TwoBallsInSquareGoal>();
            goal.verticalWalls = new[] { Scenes.Wall(-1.5f, 0f, 0.2f, 3f), Scenes.Wall(1.5f, 0f, 0.2f, 3f) };
            goal.horizontalWalls = new[] { Scenes.Wall(0f, 1.5f, 0.2f, 3f), wrong = Scenes.Wall(0f, -1.5f, 0.2f, 3f) };
            // Only the top wall is turned to lie flat; the bottom one still stands upright, so the
            // square stays open until that wall is tapped a quarter turn.
            goal.horizontalWalls[0].transform.Rotate(0f, 0f, 90f);
            foreach (GameObject wall in goal.verticalWalls.Concat(goal.horizontalWalls))
                wall.AddComponent<wallControl>();
            Scenes.Ball(1, -0.5f, 0f);
            Scenes.Ball(1, 0.5f, 0f);
        });
        Engine.Seconds(4f);
        Assert.Equal("Trap two balls of the same color in the square", Play.Objectives);
        Play.Tap(wrong);
        Engine.Seconds(3f);
        Assert.Equal("Well done!", Play.Objectives);
    }
}
