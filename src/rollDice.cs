/*
 * Animates dice rolls and stores each result. Update restarts RollTheDice whenever another script
 * sets "ho" to 0, and once at startup because Start sets it, then sets "ho" back to 1. A click
 * also restarts the roll, which cancels any roll in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rollDice : MonoBehaviour
{

    public Sprite[] diceSides;
    public Transform diceRoot;

    public Transform checkgoti;
    public SpriteRenderer dice;
    int ho;
    void Start()
    {
        PlayerPrefs.SetInt("ho", 0);
    }

    void OnMouseDown()
    {


        StopCoroutine("RollTheDice");
        StartCoroutine("RollTheDice");
    }

    void Update()
    {

        ho = PlayerPrefs.GetInt("ho");
        if (ho == 0)
        {
            StopCoroutine("RollTheDice");
            StartCoroutine("RollTheDice");
            ho = 1;
            PlayerPrefs.SetInt("ho", 1);
        }


    }

    IEnumerator RollTheDice()
    {


        int randomDiceSide = 0;
        // Shows 31 random faces while turning 310 degrees in all. The last face is stored as a
        // value from 1 to 6, then "redturn" flips between 0 and 1.
        for (int i = 0; i <= 30; i++)
        {
            randomDiceSide = Random.Range(0, 6);
            dice.sprite = diceSides[randomDiceSide];

            diceRoot.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
            diceRoot.transform.Rotate(new Vector3(0f, 0f, 10f));
            yield return new WaitForSeconds(0.01f);
        }
        diceRoot.transform.localScale = new Vector3(1f, 1f, 1f);
        PlayerPrefs.SetInt("currentdice", randomDiceSide + 1);
        PlayerPrefs.SetInt("redturn", 1 - PlayerPrefs.GetInt("redturn"));
    }




}
