/*
 * Builds each scene's objects in code and registers the builders with Engine, index 0 for the menu
 * and 1 for the demo. Every piece goes through Sprite, which gives it a SpriteRenderer at a
 * position and uniform scale before colliders and scripts are added. Objects passed to
 * Engine.Prefab leave the running scene and serve only as originals for copies. Because the
 * builders run inside Engine.Load, Awake on the added scripts waits until the whole scene exists.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects that the game's scenes hold; the scenes themselves are not part of the sources.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Register(0, Menu);
        Engine.Register(1, Demo);
    }

    public static void Menu()
    {
        MainCamera();
        menuControl menu = new GameObject("menu").AddComponent<menuControl>();
        menu.buttonSkin = new GUISkin();
        menu.music = Engine.Prefab(new GameObject("music"));
        menu.next = new Texture2D(50, 50) { name = "next" };
        menu.prev = new Texture2D(50, 50) { name = "prev" };
    }

    /// <summary>A demonstration level: a red and an orange ball that attract, and a goal to part them.</summary>
    public static void Demo()
    {
        Level();
        Walls();
        GameObject red = Ball(2, -0.5f, 0f);
        Ball(-2, 0.5f, 0f);
        // The goal's ball field is set right after AddComponent; since Awake is held back until
        // the build ends, the goal's Awake already sees it.
        new GameObject("goal").AddComponent<LonelyBallLevel>().ball = red;
    }

    public static Camera MainCamera()
    {
        GameObject g = new GameObject("Main Camera") { tag = "MainCamera" };
        g.transform.position = new Vector3(0f, 0f, -10f);
        return g.AddComponent<Camera>();
    }

    /// <summary>The camera, a gameControl with its texts and next-button prefab, and the refresh and back buttons.</summary>
    public static gameControl Level()
    {
        MainCamera();
        gameControl game = new GameObject("game").AddComponent<gameControl>();
        game.objectives = new GameObject("objectives").AddComponent<Text>();
        game.instructions = new GameObject("instructions").AddComponent<Text>();
        // Prefab runs before Load sends the held-back Awake calls, and Load skips components whose
        // object is out of the scene, so this original next button never wakes.
        game.nextButton = Engine.Prefab(Button<nextButton>("next"));
        Button<refreshButton>("refresh-icon");
        Button<backButton>("back");
        return game;
    }

    public static setupWalls Walls()
    {
        setupWalls walls = new GameObject("walls").AddComponent<setupWalls>();
        // Each wall is built at the origin with only its size set, 1 by 12 for the sides and 16 by
        // 1 for top and bottom.
        walls.leftWall = Wall(0f, 0f, 1f, 12f);
        walls.rightWall = Wall(0f, 0f, 1f, 12f);
        walls.topWall = Wall(0f, 0f, 16f, 1f);
        walls.bottomWall = Wall(0f, 0f, 16f, 1f);
        return walls;
    }

    public static GameObject Ball(int type, float x, float y)
    {
        // With the circle collider's default radius of 0.5, a scale of 0.5 gives a world radius of
        // 0.25.
        GameObject g = Sprite("ball", x, y, 0.5f);
        g.tag = "ball";
        g.AddComponent<CircleCollider2D>();
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<ballControl>().type = type;
        return g;
    }

    public static GameObject Hole(float x, float y, float scale)
    {
        GameObject g = Sprite("hole", x, y, scale);
        g.tag = "circle";
        g.layer = 8;
        g.AddComponent<circleLetIn>();
        return g;
    }

    public static squareDestroyer Square(float x, float y, float scale)
    {
        squareDestroyer square = Sprite("square", x, y, scale).AddComponent<squareDestroyer>();
        square.hidderUp = Sprite("shutter", 0f, 0f, 1f);
        square.hidderDown = Sprite("shutter", 0f, 0f, 1f);
        // Parenting keeps the zero localPosition, so both shutters sit at the square's centre, and
        // their local scales, height 0 above and 0.5 below, count relative to the square's scale.
        square.hidderUp.transform.parent = square.transform;
        square.hidderDown.transform.parent = square.transform;
        square.hidderUp.transform.localScale = new Vector3(1f, 0f, 1f);
        square.hidderDown.transform.localScale = new Vector3(1f, 0.5f, 1f);
        return square;
    }

    public static GameObject Wall(float x, float y, float width, float height)
    {
        GameObject g = Sprite("wall", x, y, 1f);
        // Replaces Sprite's uniform scale; the box collider's default 1 by 1 size then covers
        // width by height in world units.
        g.transform.localScale = new Vector3(width, height, 1f);
        g.AddComponent<BoxCollider2D>();
        return g;
    }

    public static emptyBall Spawner(float x, float y)
    {
        GameObject g = Sprite("spawner", x, y, 0.5f);
        g.AddComponent<CircleCollider2D>();
        emptyBall spawner = g.AddComponent<emptyBall>();
        spawner.ball = Engine.Prefab(Ball(1, 0f, 0f));
        return spawner;
    }

    public static field Field(float x, float y, int type)
    {
        GameObject g = Sprite("field", x, y, 1f);
        g.AddComponent<BoxCollider2D>();
        field f = g.AddComponent<field>();
        f.type = type;
        return f;
    }

    static GameObject Button<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject g = Sprite(name, 0f, 0f, 0.75f);
        // The box collider is what lets a click on the button reach its script, through Engine's
        // OnMouseDown.
        g.AddComponent<BoxCollider2D>();
        g.AddComponent<T>();
        return g;
    }

    static GameObject Sprite(string name, float x, float y, float scale)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0f);
        g.transform.localScale = scale * Vector3.one;
        g.AddComponent<SpriteRenderer>();
        return g;
    }
}
