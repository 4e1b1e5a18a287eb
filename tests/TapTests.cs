/*
 * Tests of what a tap does to each object: it flips a ball's charge after an overlay animation,
 * resizes the green ball, removes a brown one, turns a wall a quarter, cycles the spawner's type
 * and changes a field's type and colour. Play.Tap converts the object's world position to a screen
 * point, clicks it and runs one frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TapTests
{
    [Fact]
    public void TapFlipsChargeAfterTheOverlayAnimation()
    {
        GameObject red = null, black = null;
        Play.Level(1, () => { red = Scenes.Ball(2, -3f, 0f); black = Scenes.Ball(1, 3f, 0f); });
        Engine.Seconds(0.5f);
        Play.Tap(red);
        Engine.Frames(3);
        // Three frames after the tap the type is unchanged while the second sprite, the overlay,
        // has grown.
        Assert.Equal(2, red.GetComponent<ballControl>().type);
        Assert.True(red.GetComponentsInChildren<SpriteRenderer>()[1].transform.localScale.x > 0f);

        Engine.Seconds(0.3f);
        // By 0.3 s the charge has flipped from 2 to -2 and the colour to orange.
        Assert.Equal(-2, red.GetComponent<ballControl>().type);
        Assert.Equal(colors.orange, red.GetComponent<SpriteRenderer>().color);

        // The black ball is kinematic, yet a tap still flips it to gray, type -1.
        Assert.True(black.GetComponent<Rigidbody2D>().isKinematic);
        Play.Tap(black);
        Engine.Seconds(0.3f);
        Assert.Equal(-1, black.GetComponent<ballControl>().type);
        Assert.Equal(colors.gray, black.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void TapResizesTheGreenBall()
    {
        GameObject green = null;
        Play.Level(2, () => green = Scenes.Ball(3, 0f, 0f));
        Engine.Seconds(0.5f);
        Play.Tap(green);
        Engine.Seconds(0.5f);
        // Radius is half the scale: scale 1 gives 0.5, and the next tap brings scale 0.5 and
        // radius 0.25.
        Assert.Equal(1f, green.transform.localScale.x);
        Assert.Equal(0.5f, green.GetComponent<ballControl>().radius);

        Play.Tap(green);
        Engine.Seconds(0.5f);
        Assert.Equal(0.5f, green.transform.localScale.x);
        Assert.Equal(0.25f, green.GetComponent<ballControl>().radius);
    }

    [Fact]
    public void TappedBrownBallIsRemovedAndFreesItsHole()
    {
        GameObject brown = null, hole = null;
        Play.Level(4, () => { hole = Scenes.Hole(0f, 0f, 0.6f); brown = Scenes.Ball(4, 0f, 0f); });
        Engine.Seconds(0.5f);
        Assert.True(hole.GetComponent<circleLetIn>().isOccupied);

        Play.Tap(brown);
        Engine.Seconds(1.5f);
        Assert.True(brown == null);
        Assert.Empty(ballList.balls);
        // Removing the brown also frees the hole it sat in.
        Assert.False(hole.GetComponent<circleLetIn>().isOccupied);
    }

    [Fact]
    public void TappedWallTurnsAQuarterAndWallsSitOutsideTheScreen()
    {
        setupWalls walls = null;
        GameObject wall = null;
        Play.Level(30, () =>
        {
            walls = Scenes.Walls();
            wall = Scenes.Wall(0f, 0f, 0.25f, 2f);
            wall.AddComponent<wallControl>();
        });
        Engine.Frames(1);
        Vector3 corner = Camera.main.ViewportToWorldPoint(Vector3.zero);
        // The border walls sit half a unit outside the view on each side, with top and bottom at
        // 5.5 and -5.5.
        Assert.Equal(corner.x - 0.5f, walls.leftWall.transform.position.x, 3);
        Assert.Equal(-corner.x + 0.5f, walls.rightWall.transform.position.x, 3);
        Assert.Equal(5.5f, walls.topWall.transform.position.y, 3);
        Assert.Equal(-5.5f, walls.bottomWall.transform.position.y, 3);

        Assert.True(wall.GetComponent<wallControl>().isVertical());
        // The second tap comes while the wall is turning and adds no turn: it settles at a
        // quarter, 0.7071 being the rotation's z for 90 degrees about z, one frame after it still
        // read under 0.7.
        Play.Tap(wall);
        Engine.Frames(5);
        Play.Tap(wall);
        Engine.Frames(7);
        Assert.True(wall.transform.rotation.z < 0.7f);
        Engine.Frames(1);
        Assert.Equal(0.7071f, wall.transform.rotation.z, 3);
        Engine.Seconds(0.5f);
        Assert.Equal(0.7071f, wall.transform.rotation.z, 3);
        Assert.False(wall.GetComponent<wallControl>().isVertical());
    }

    [Fact]
    public void TapCyclesTheSpawnerType()
    {
        emptyBall spawner = null;
        Play.Level(40, () => spawner = Scenes.Spawner(0f, 0f));
        Engine.Frames(1);
        List<int> types = new List<int> { spawner.type };
        for (int i = 0; i < 5; i++)
        {
            Play.Tap(spawner.gameObject);
            types.Add(spawner.type);
            if (i == 1) Assert.Equal(colors.green, spawner.GetComponent<SpriteRenderer>().color);
        }
        // The type runs 1 to 5 and wraps back to 1; type 3 shows green and type 1 black.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 1 }, types);
        Assert.Equal(colors.black, spawner.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void TapTogglesAColourField()
    {
        field red = null, green = null;
        Play.Level(40, () => { red = Scenes.Field(-2f, 0f, 2); green = Scenes.Field(2f, 0f, 3); });
        Engine.Frames(1);
        Play.Tap(red.gameObject);
        Play.Tap(green.gameObject);
        Engine.Seconds(0.5f);
        // A red field (2) turns orange (-2), while a green one (3) becomes brown (4).
        Assert.Equal(-2, red.type);
        Assert.Equal(colors.orange, red.GetComponent<SpriteRenderer>().color);
        Assert.Equal(4, green.type);
        Assert.Equal(colors.brown, green.GetComponent<SpriteRenderer>().color);
    }
}
