/*
 * Controls the scene: on Start it sets the background, fills ballList, collects tagged circles and
 * lays out objective and instruction text from levelsControl. Level scripts call levelCompleted,
 * which raises and saves the unlocked level, shows a message and spawns the next button.
 * ballControl.shrink calls removeBall, which keeps ballList and every circle's occupancy in step,
 * and Escape quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameControl : MonoBehaviour
{
    /// <summary>
    /// Gathered once in Start, so circles created later are not refreshed by removeBall.
    /// </summary>
    GameObject[] circleList;
    public Text objectives;
    public Text instructions;
    public GameObject nextButton;

	// Use this for initialization
	void Start ()
    {
        Camera.main.backgroundColor = colors.white;

        ballList.refresh();
        circleList = GameObject.FindGameObjectsWithTag("circle");

        displayObjectives();       
	}

    public void removeBall (GameObject ball)
    {
        // Removed from ballList before Destroy, which takes effect only at the end of the frame,
        // so the circle refreshes below no longer see this ball.
        ballList.balls.Remove(ball);
        Destroy(ball);
        foreach (GameObject circle in circleList)
            circle.GetComponent<circleLetIn>().refresh();
    }

    void displayObjectives ()
    {
        // Starts from the top centre of the view in world space and subtracts the viewport
        // equivalent of a 200-pixel vertical offset.
        objectives.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 1f, 0f)) - Camera.main.ScreenToViewportPoint(new Vector3(0f, 200f, 0f));
        objectives.color = colors.black;
        objectives.text = levelsControl.getObjectives();

        instructions.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.75f, 0f)) - Camera.main.ScreenToViewportPoint(new Vector3(0f, 200f, 0f));
        instructions.color = colors.gray;
        instructions.text = levelsControl.getInstructions();
    }

    public void moveObjectives(float x = -3000f, float y = 450f)
    {
        // Same scheme from the top-left corner; the defaults of (-3000, 450) pixels are what
        // GreenGoneTwoContactsLevel and SingleBallRemainingLevel use.
        objectives.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0f, 1f, 0f)) - Camera.main.ScreenToViewportPoint(new Vector3(x, y, 0f));
    }

    public void levelCompleted ()
    {
        // Only raises userMaxLevel: replaying level 2 with a maximum of 5 saves nothing, while
        // finishing level 5 at a maximum of 5 saves 6 under "userLevel".
        if (levelsControl.currentLevel + 1 > levelsControl.userMaxLevel)
        {
            levelsControl.userMaxLevel = levelsControl.currentLevel + 1;
            PlayerPrefs.SetInt("userLevel", levelsControl.userMaxLevel);
        }

        objectives.text = "Well done!";
        instructions.text = string.Empty;

        // Removes the object named "refresh-icon" from the finished level.
        Destroy(GameObject.Find("refresh-icon"));

        // Made at the world origin; nextButton.Start then pins it to the bottom-right corner.
        Instantiate(nextButton, Vector3.zero, Quaternion.identity);
    }

    void Update ()
    {
        // Polled every frame; Escape ends the application.
        if(Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }
}
