/*
 * A placeholder that cycles its type from 1 to 5 on each click and shows a matching colour; on its
 * first collision it spawns a copy of the ball object with that type in its place, refreshes
 * ballList and destroys itself.
 */
using UnityEngine;

public class emptyBall : MonoBehaviour
{
    public GameObject ball;
    /// <summary>
    /// Ranges from 1 to maxType; passing 5 wraps back to 1.
    /// </summary>
    public int type = 1;
    static int maxType = 5;

    // Use this for initialization
    void Start()
    {
        setColor();
    }

    void setColor()
    {
        switch (type)
        {
            case 1:
                gameObject.GetComponent<SpriteRenderer>().color = colors.black;
                break;
            case 2:
                gameObject.GetComponent<SpriteRenderer>().color = colors.red;
                break;
            case 3:
                gameObject.GetComponent<SpriteRenderer>().color = colors.green;
                break;
            case 4:
                gameObject.GetComponent<SpriteRenderer>().color = colors.brown;
                break;
            case 5:
                gameObject.GetComponent<SpriteRenderer>().color = colors.violet;
                break;
        }
    }

    void changeColor ()
    {
        // E.g. type 5 increments to 6, which exceeds maxType and resets to 1.
        if (++type > maxType)
            type = 1;

        setColor();
    }

    void OnMouseDown()
    {
        changeColor();
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // The type is written onto ball itself before it is copied, so the copy inherits it and
        // ball keeps the value afterwards.
        ball.GetComponent<ballControl>().type = type;
        Instantiate(ball, transform.position, Quaternion.identity);
        ballList.refresh();
        Destroy(gameObject);
    }
}
