/*
 * Holds the static level state shared across scenes and maps the current level to its objective
 * and instruction texts. Goal scripts pass a step once the first part of a multi-step level is
 * met. menuControl sets currentLevel and reads userMaxLevel, and nextButton calls nextLevel, which
 * advances the level and loads the next scene by build index.
 */
using UnityEngine;

public static class levelsControl
{
	/// <summary>
	/// Level number, also used as the scene build index when loading; the level menu overwrites it
	/// before loading.
	/// </summary>
	public static int currentLevel = 36;
	/// <summary>
	/// Count of playable levels; it bounds the menu pages and the wrap in nextLevel.
	/// </summary>
	public static int nofLevels = 40;
	/// <summary>
	/// Highest unlocked level; the menu reads it from the userLevel preference and locks buttons
	/// above it.
	/// </summary>
	public static int userMaxLevel = 1;

	/// <summary>
	/// Keyed on currentLevel, not on an argument; step selects the stage text for levels 6, 9, 19
	/// and 21, and an unknown level or step yields an empty string.
	/// </summary>
	public static string getObjectives(int step = 0)
	{
		switch (currentLevel)
		{
		case 1:
			return "Disconnect balls";
		case 2:	
			return "Connect two balls";
		case 3:	
			return "Disconnect balls";
		case 4:	
			return "Connect two balls";
		case 5:
			return "Attach a ball to each black/gray ball";
		// Level 6 has four steps, 0 to 3; a step of 4 returns empty.
		case 6:
			if (step == 0)
				return "Attach a ball to the right top black/gray ball";
			if (step == 1)
				return "Attach a ball to the left bottom black/gray ball";
			if (step == 2)
				return "Attach a ball to the right bottom black/gray ball";
			if (step == 3)
				return "Attach a ball to the left top black/gray ball";
			return string.Empty;
		case 7:	
			return "Attach all red/orange balls to the green ball";
		case 8:
			return "Trap balls in circles";
		case 9:
			if (step == 0)
				return "Trap a ball in the top circle";
			if (step == 1)
				return "Trap balls in bottom circles";
			return string.Empty;
		case 10:
			return "Trap two balls in circles";
		case 11:
			return "Connect red/orange balls with the central ball";
		case 12:
			return "Connect each black/gray ball with a red/orange one";
		case 13:
			return "Remove all balls";
		case 14:
			return "Connect the green ball \n with a black/gray one";
		case 15:
			return "Remove all balls";
		case 16:
			return "Remove all balls";
		case 17:
			return "Remove the green ball \n and connect red/orange \n balls to the top one";
		case 18:
			return "    Remove the green ball";
		case 19:
			if (step == 0)
				return "Connect a ball to \n the left black/gray ball";
			if (step == 1)
				return "Connect a ball to \n the right black/gray ball";
			return string.Empty;
		case 20:
			return "Trap a ball in the right circle";
		case 21:
			if (step == 0)
				return "Pink the red/orange ball";
			if (step == 1)
				return "Destroy a pink ball";
			return string.Empty;
		case 22:
			return "Pink all balls";
		case 23:
			return "Connect a red/orange ball to each black/gray ball";
		case 24:
			return "Pink all balls";
		case 25:
			return "Remove all red/orange and green balls";
		case 26:
			return "Trap the green ball in a cricle";
		case 27:
			return "Trap 4 pink balls in \n circles within 5 moves";
		case 28:
			return "Trap a ball in each circle within 5 moves";
		case 29:
			return "Place a red/orange ball in the center";
		case 30:
			return "Remove all balls";
		case 31:
			return "Destroy (only) red/orange balls";
		case 32:
			return "Trap two balls of the same color in the square";
		case 33:
			return "Trap a ball in the circle within 5 moves";
		case 34:
			return "Trap red/orange balls in circles";
		case 35:
			return "Trap a ball in each circle";
		case 36:
			return "Trap red/orange \n balls \n in circles";
		case 37:
			return "Connect red/orange balls";
		case 38:
			return "Destroy the red/orange ball";
		case 39:
			return "Trap a ball in each circle";
		case 40:
			return "Create two green balls";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Only levels 1 to 4, 8, 13, 21, 30 and 38 have instructions; all others return an empty
	/// string.
	/// </summary>
	public static string getInstructions(int step = 0)
	{
		switch (currentLevel)
		{
		case 1:	
			return "Balls with the same (different) color \n repel (attract) each other";
		case 2:
			return "The force depends on the distance \n and the size of a ball";
		case 3:	
			return "Black balls are static and attract all other balls \n Gray balls repel them";
		case 4:	
			return "Brown balls can be removed";
		case 8:
			return "Circles can trap one ball";
		case 13:
			return "Squares remove balls";
		case 21:
			if (step == 0)
				return "Pink balls 'infect' other balls";
			if (step == 1)
				return "Violet balls destroy other balls";
			return string.Empty;
		case 30:
			return "You can rotate the obstacle";
		case 38:
			return "Hit the small circle to make it interact";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// From level 40 the counter passes nofLevels and wraps to 0, so scene 0 loads instead of a
	/// level 41.
	/// </summary>
	public static void nextLevel()
	{
		currentLevel++;
		if (currentLevel > nofLevels)
		{
			currentLevel = 0; 
		}
		Application.LoadLevel (currentLevel); 
	}
}
