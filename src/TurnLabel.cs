/*
 * Every frame, shows red's turn while the shared "redturn" preference is 1, and yellow's turn for
 * any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurnLabel : MonoBehaviour
{
    Text tm;
    void Start()
    {

        tm = GetComponent<Text>();

    }
    void Update()
    {
        if (PlayerPrefs.GetInt("redturn") == 1)
        {
            tm.text = "RED TURN";
        }
        else
        {
            tm.text = "Yellow turn";
        }
    }
}
