using UnityEngine;
using System.Collections;

public class field : MonoBehaviour
{
    public int type;
    static float animDelay = 0.01f;
    static float animStep = 0.1f;

    GameObject clone;
    Color cloneColor;

    // Use this for initialization
    void Start()
    {
        setupClone();
        setColor();
    }

    void setupClone()
    {
        clone = new GameObject();
        clone.AddComponent<SpriteRenderer>();
        clone.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("field");

        clone.transform.parent = this.transform;
        // The overlay matches the field's width and starts with zero height.
        clone.transform.localScale = new Vector3(1f, 0f, 1f);
        clone.transform.localPosition = Vector3.zero;
        clone.GetComponent<Renderer>().sortingOrder = 1;
    }

    void setColor()
    {
        switch (type)
        {
            case 2:
                gameObject.GetComponent<SpriteRenderer>().color = colors.red;
                cloneColor = colors.orange;
                break;

            case -2:
                gameObject.GetComponent<SpriteRenderer>().color = colors.orange;
                cloneColor = colors.red;
                break;

            case 3:
                gameObject.GetComponent<SpriteRenderer>().color = colors.green;
                cloneColor = colors.brown;
                break;

            case 4:
                gameObject.GetComponent<SpriteRenderer>().color =  colors.brown;
                cloneColor = colors.green;
                break;
        }
    }

    void OnMouseDown()
    {
        StartCoroutine(changeColor());
    }

    /// <summary>
    /// Each step adds 0.1 to height and alpha; after about 10 steps height passes 1. Then type
    /// toggles between 2 and -2 or between 3 and 4, and the overlay resets. Other types keep their
    /// colours.
    /// </summary>
    IEnumerator changeColor()
    {
        clone.transform.localScale += animStep * Vector3.up;
        cloneColor.a += animStep;
        clone.GetComponent<SpriteRenderer>().color = cloneColor;
        yield return new WaitForSeconds(animDelay);

        if (clone.transform.localScale.y > 1f)
        {
            if (type == 2 || type == -2)
                type *= -1;
            else if (type == 3)
                type = 4;
            else if (type == 4)
                type = 3;
            clone.transform.localScale = new Vector3(1f, 0f, 1f);
            setColor();
        }
        else
            StartCoroutine(changeColor());
    }
}
