/*
 * Makes this object pulse while red has the turn. isMyTurn polls "redturn" every 0.1 s through
 * redGotiBlink. That call starts the blink coroutine once when the value is 1 and stops it
 * otherwise. blink swaps the scale between 0.3 and 0.35 every 0.5 s while roll is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class check : MonoBehaviour
{
    bool roll;
    /// <summary>
    /// Set to 1 while a blink runs, so polling every 0.1 s does not start a new blink on each poll.
    /// </summary>
    int chalcha;
    void Start()
    {
        roll = true;
        StartCoroutine("isMyTurn");








    }
    void Update()
    {
    }


    void OnMouseDown()
    {


    }



    IEnumerator isMyTurn()
    {
        while (roll)
        {
            redGotiBlink();
            yield return new WaitForSeconds(0.1f);

        }
    }

    IEnumerator blink()
    {
        while (roll)
        {
            // These are exact float comparisons, so a starting scale with neither x = 0.3 nor y =
            // 0.35 never changes, and stopping leaves the last size in place.
            if (transform.localScale.x == 0.3f)
            {
                transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
            }
            else if (transform.localScale.y == 0.35f)
            {
                transform.localScale = new Vector3(0.3f, 0.3f, 0.35f);
            }
            yield return new WaitForSeconds(0.5f);
        }

    }
    void redGotiBlink()
    {
        if (PlayerPrefs.GetInt("redturn") == 1)
        {
            if (chalcha == 0) StartCoroutine("blink");
            chalcha = 1;

        }
        else
        {
            StopCoroutine("blink");
            chalcha = 0;
        }

    }

    void yellowGotiBlink()
    {
        if (PlayerPrefs.GetInt("yellowturn") == 1)
        {
            StartCoroutine("blink");

        }
        else
        {
            StopCoroutine("blink");
        }

    }

    void greenGotiBlink()
    {
        if (PlayerPrefs.GetInt("greenturn") == 1)
        {
            StartCoroutine("blink");

        }
        else
        {
            StopCoroutine("blink");
        }

    }

    void blueGotiBlink()
    {
        if (PlayerPrefs.GetInt("blueturn") == 1)
        {
            StartCoroutine("blink");

        }
        else
        {
            StopCoroutine("blink");
        }

    }
}
