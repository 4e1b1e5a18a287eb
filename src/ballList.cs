/*
 * Shared list of every object tagged "ball", which ball forces, circles and level checks iterate.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ballList {
    public static List<GameObject> balls = new List<GameObject>();

    public static void refresh()
    {
        // Rebuilt from scratch, so repeated calls leave no duplicates.
        balls.Clear();

        foreach (GameObject ball in GameObject.FindGameObjectsWithTag("ball"))
            balls.Add(ball);
    }
}
