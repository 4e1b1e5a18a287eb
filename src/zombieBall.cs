/*
 * Converts other balls into zombies: at start it converts its adjacent balls, and afterwards any
 * ball-tagged object it collides with. Each converted ball gets its own zombieBall, whose Start
 * then spreads the conversion to its own neighbours.
 */
using UnityEngine;

public class zombieBall : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.AddComponent<ballColorChanger>(); //zeby nie bylo null reference
        checkAdjacent();
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "ball")
        {
            pinkIt(coll.gameObject);
        }
    }

    void checkAdjacent()
    {
        foreach (GameObject ball in gameObject.GetComponent<ballControl>().adjacentBalls)
        {
            pinkIt(ball);
        }
    }

    void pinkIt(GameObject ball)
    {
        // Balls with type 1 or -1 are never touched. A type 5 zombie only sets the target to type
        // 1 and shrinks it; any other zombie, including a converted -5 one, removes the target's
        // ±2, 3 or 4 component, sets it to -5 and attaches zombieBall, while other types are left
        // unchanged.
        if (Mathf.Abs(ball.GetComponent<ballControl>().type) == 1) return;

        if (gameObject.GetComponent<ballControl>().type == 5)
        {
            ball.GetComponent<ballControl>().type = 1;
            // The shrink coroutine is started on this zombie's component, not on the target's.
            StartCoroutine(ball.GetComponent<ballControl>().shrink());
            return;
        }

        switch (ball.GetComponent<ballControl>().type)
        {
            case 2:
            case -2:
                Destroy(ball.GetComponent<ballColorChanger>());
                break;
            case 3:
                Destroy(ball.GetComponent<ballSizeChanger>());
                break;
            case 4:
                Destroy(ball.GetComponent<ballZnikacz>());
                break;
            default: return;
        }

        ball.GetComponent<ballControl>().type = -5;
        ball.AddComponent<zombieBall>();
    }

}
