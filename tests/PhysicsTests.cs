/*
 * Tests of how balls move and act on each other: charges repelling and attracting, pink and violet
 * balls, a hole trapping a ball, the square swallowing one and the spawner turning into a ball.
 * Each builds a level with Play.Level, runs engine time and checks positions, types and
 * ballList.balls.
 */
using UnityEngine;
using Xunit;

public class PhysicsTests
{
    static float Distance(GameObject a, GameObject b) => (a.transform.position - b.transform.position).magnitude;

    [Fact]
    public void ChargesRepelAttractAndTouch()
    {
        GameObject a = null, b = null, black = null;
        Play.Level(1, () => { a = Scenes.Ball(2, -0.5f, 0f); b = Scenes.Ball(2, 0.5f, 0f); });
        Engine.Frames(5);
        // Two reds one unit apart start blocked: after five frames they have not moved, and a
        // second later they are over two units apart.
        Assert.True(a.GetComponent<ballControl>().isBlocked);
        Assert.Equal(1f, Distance(a, b), 3);
        Engine.Seconds(1f);
        Assert.True(Distance(a, b) > 2f);

        // A red and an orange attract and rest half a unit apart, each listing the other; the
        // black below stays put while the pair is pulled down toward it.
        Play.Level(1, () => { a = Scenes.Ball(2, -0.6f, 1f); b = Scenes.Ball(-2, 0.6f, 1f); black = Scenes.Ball(1, 0f, -3f); });
        Engine.Seconds(1f);
        Assert.Contains(b, a.GetComponent<ballControl>().adjacentBalls);
        Assert.Contains(a, b.GetComponent<ballControl>().adjacentBalls);
        Assert.Equal(0.5f, Distance(a, b), 2);
        Assert.Equal(-3f, black.transform.position.y);
        Assert.True(a.transform.position.y < 1f);
    }

    [Fact]
    public void GrayBallRepelsWhereOtherMixedTypesAttract()
    {
        GameObject red = null;
        // A gray ball one unit to the right pushes the red at the origin left, beyond -0.1.
        Play.Level(3, () => { red = Scenes.Ball(2, 0f, 0f); Scenes.Ball(-1, 1f, 0f); });
        Engine.Seconds(1f);
        Assert.True(red.transform.position.x < -0.1f);
    }

    [Fact]
    public void PinkBallsInfectAndVioletBallsShrinkWhatTheyTouch()
    {
        GameObject pink = null, red = null, third = null, black = null;
        Play.Level(21, () => { pink = Scenes.Ball(-5, 0f, 0f); red = Scenes.Ball(2, 0.5f, 0f); third = Scenes.Ball(2, 1f, 0f); });
        Engine.Seconds(0.5f);
        // The pink turns the touching red pink, and the red passes it on to the third ball.
        Assert.Equal(-5, red.GetComponent<ballControl>().type);
        Assert.NotNull(red.GetComponent<zombieBall>());
        Assert.Equal(-5, third.GetComponent<ballControl>().type);
        Assert.Equal(colors.pink, third.GetComponent<SpriteRenderer>().color);

        Play.Level(21, () => { Scenes.Ball(5, 0f, 0f); red = Scenes.Ball(2, 0.5f, 0f); black = Scenes.Ball(1, -0.5f, 0f); });
        Engine.Seconds(1f);
        // The violet destroys the red it touches; the black beside it is neither destroyed nor
        // changed, leaving two balls.
        Assert.True(red == null);
        Assert.DoesNotContain(red, ballList.balls);
        Assert.Equal(1, black.GetComponent<ballControl>().type);
        Assert.Equal(2, ballList.balls.Count);
    }

    [Fact]
    public void HolePullsABallInTrapsItAndIsFreedAfterItGoes()
    {
        GameObject hole = null, ball = null;
        gameControl game = Play.Level(8, () => { hole = Scenes.Hole(0f, 0f, 0.6f); ball = Scenes.Ball(2, 0.5f, 0f); });
        circleLetIn circle = hole.GetComponent<circleLetIn>();
        Engine.Seconds(1f);
        Assert.True(circle.isOccupied);
        Assert.Equal(2, circle.occupantType);
        Assert.True(ball.GetComponent<ballControl>().isTrapped);

        // A second red at the hole's centre, added to ballList by refresh, keeps the hole occupied
        // when the first is removed.
        GameObject other = Scenes.Ball(2, 0f, 0f);
        ballList.refresh();
        game.removeBall(ball);
        Engine.Seconds(1f);
        Assert.True(circle.isOccupied);

        game.removeBall(other);
        // Once the last ball goes, the hole is still occupied at half a second and free, with
        // occupant type 0, by one second.
        Engine.Seconds(0.5f);
        Assert.True(circle.isOccupied);
        Engine.Seconds(0.5f);
        Assert.False(circle.isOccupied);
        Assert.Equal(0, circle.occupantType);

        game = Play.Level(8, () => { hole = Scenes.Hole(0f, 0f, 0.6f); Scenes.Ball(1, 0.08f, 0f); other = Scenes.Ball(1, 3f, 0f); });
        Engine.Seconds(0.5f);
        game.removeBall(other);
        // The black 0.08 from the centre is taken in, and the hole's occupant type stays 1 through
        // each of the next 50 frames.
        for (int i = 0; i < 50; i++, Engine.Frames(1))
            Assert.Equal(1, hole.GetComponent<circleLetIn>().occupantType);
    }

    [Fact]
    public void SquareSwallowsABallBehindItsShutters()
    {
        squareDestroyer square = null;
        GameObject green = null;
        Play.Level(13, () => { square = Scenes.Square(0f, 0f, 2f); green = Scenes.Ball(3, 5f, -1f); });
        Engine.Seconds(0.5f);
        // Tapping the green first grows it to scale 1.
        Play.Tap(green);
        Engine.Seconds(0.5f);
        Assert.Equal(1f, green.transform.localScale.x);

        green.transform.position = new Vector3(2.2f, -1f, 0f);
        // Put by the square's right side, the green is waited on, for at most 100 frames, until it
        // is drawn behind at sorting order -2.
        for (int i = 0; i < 100 && green.GetComponent<Renderer>().sortingOrder != -2; i++)
            Engine.Frames(1);
        Assert.Equal(0.5f, green.transform.localScale.x);
        float shut = 0f;
        // The upper shutter's largest height over 50 frames must reach 0.5, and it must be shut
        // again by the end.
        for (int i = 0; i < 50; i++, Engine.Frames(1))
            shut = System.Math.Max(shut, square.hidderUp.transform.localScale.y);
        Assert.True(shut >= 0.5f);
        Assert.True(square.hidderUp.transform.localScale.y <= 0.01f);
        Assert.True(green == null);
        Assert.Empty(ballList.balls);
    }

    [Fact]
    public void BallRunningIntoTheSpawnerBecomesANewBallOfItsType()
    {
        emptyBall spawner = null;
        GameObject ball = null;
        Play.Level(40, () => { spawner = Scenes.Spawner(0f, 0f); ball = Scenes.Ball(2, 2f, 0f); });
        Engine.Frames(1);
        // Two taps cycle the spawner's type from 1 to 3, and the red is sent at it from two units
        // away.
        Play.Tap(spawner.gameObject);
        Play.Tap(spawner.gameObject);
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(-4f, 0f);
        Engine.Seconds(1f);

        Assert.True(spawner == null);
        Assert.Equal(2, ballList.balls.Count);
        Assert.Equal(3, ballList.balls.Find(b => b != ball).GetComponent<ballControl>().type);
    }
}
