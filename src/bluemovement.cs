/*
 * Moves the blue piece along its own 57-entry table of board positions on a click, using the same
 * stepping rules as the yellow piece. All of the logic sits inside OnMouseDown, and no reroll is
 * requested. The click is dropped while "redturn" is 1. Off the board, a stored six places the
 * piece on move[0]. On the board, pos grows by the stored dice value and moveGoti walks the sprite
 * through the new entries, 0.2 s each. Each accepted move sets "currentdice" to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bluemovement : MonoBehaviour {
	/// <summary>
	/// Positions from the entry square (0) to the last square (56). Entry 0 equals yellow's entry
	/// 13, and entries 50 to 56 all share x = -0.051.
	/// </summary>
	Vector3[] move=new Vector3[57];
	/// <summary>
	/// Exclusive end of the last walk; after the first move the sprite sits on move[pos - 1].
	/// </summary>
	int pos;
	/// <summary>
	/// -1 before entering and 0 right after; later it is kept equal to pos, so the next walk begins
	/// one square past the current one.
	/// </summary>
	int initpos=-1;


	void Start () {
			move[0]=new Vector3 (   -0.461f,   -2.188f ,    1);
		        move[1]=new Vector3 (  -0.461f,   -1.755f ,    1);
		          move[2]=new Vector3 (-0.461f,   -1.333f ,    1);
		          move[3]=new Vector3 ( -0.461f,    -.898f ,    1);
		          move[4]=new Vector3 (-0.461f,    -.472f ,    1);
		          move[5]=new Vector3 ( -0.887f,    -0.012f ,    1);
		          move[6]=new Vector3 (-1.288f,    -0.012f ,    1);
		          move[7]=new Vector3 (-1.706f,    -0.012f ,    1);
		          move[8]=new Vector3 (-2.166f,    -0.012f ,    1);
		          move[9]=new Vector3 ( -2.567f,     -.012f ,    1);
		          move[10]=new Vector3 ( -3.01f,     -.012f ,    1);
		          move[11]=new Vector3 (-3.01f,      .389f ,    1);
		         
		          move[12]=new Vector3 (-3.01f,     0.818f ,    1);
				move[13]=new Vector3 ( -2.57f,     0.818f ,    1);
				move[14]=new Vector3 ( -2.139f,   0.818f ,    1);
				move[15]=new Vector3 ( -1.722f,   0.818f ,    1);
				move[16]=new Vector3 ( -1.296f,   0.818f ,    1);
				move[17]=new Vector3 ( -0.879f,   0.818f ,    1);
				move[18]=new Vector3 (-0.462f,    1.262f ,    1);
				move[19]=new Vector3 (-0.462f,    1.666f ,    1);
				move[20]=new Vector3 (-0.462f,     2.092f ,   1);
				move[21]=new Vector3 (-0.462f,     2.525f ,    1);
				move[22]=new Vector3 (-0.462f,     2.951f ,    1);
				move[23]=new Vector3 (-0.462f,     3.377f ,    1);
				move[24]=new Vector3 (-0.051f,     3.377f ,    1);
				move[25]=new Vector3 (0.382f,    3.377f ,    1);
        		move[26]=new Vector3 (0.382f,    2.950f ,    1);
				move[27]=new Vector3 (0.382f,    2.515f ,    1);
				move[28]=new Vector3 (0.382f,    2.080f ,    1);
		          move[29]=new Vector3 (0.382f,    1.668f ,    1);
		         move[30]=new Vector3 (0.382f,   1.248f ,    1);
		         move[31]=new Vector3 (0.841f,    0.813f ,    1);
		         move[32]=new Vector3 (1.252f,    0.813f ,    1);
		          move[33]=new Vector3 (1.671f,   .813f ,    1);
        		move[34]=new Vector3 (2.128f,    .813f ,    1);
                 move[35]=new Vector3 ( 2.532f,   .813f ,    1);
		          move[36]=new Vector3 ( 2.943f,    0.813f ,    1);
        		move[37]=new Vector3 (2.943f,    .386f ,    1);
				move[38]=new Vector3 (2.943f,   -.025f ,    1);
		         move[39]=new Vector3 (2.537f,   -.025f ,    1);
		         move[40]=new Vector3 (2.115f,   -0.025f ,    1);
		         move[41]=new Vector3 (1.669f,  -0.025f ,    1);
		         move[42]=new Vector3 (1.25f,  -0.025f ,    1);
       			 move[43]=new Vector3 (0.831f,  -0.025f ,    1);
		         move[44]=new Vector3 (0.392f,  -0.457f ,    1);
		         move[45]=new Vector3 (0.392f,  -0.907f ,    1);
		         move[46]=new Vector3 (0.392f,  -1.329f ,    1);
		        move[47]=new Vector3 (0.392f,  -1.765f ,    1);
		        move[48]=new Vector3 (0.392f,  -2.180f ,    1);
		         move[49]=new Vector3 (0.392f,  -2.601f , 1);
		         move[50]=new Vector3 (-0.051f,  -2.601f , 1);
       			 move[51]=new Vector3 ( -0.051f,  -2.181f , 1);
		         move[52]=new Vector3 (-0.051f,  -1.7521f , 1);
       			 move[53]=new Vector3 (-0.051f,  -1.323f , 1);
       			 move[54]=new Vector3 (  -0.051f,   -0.901f , 1);
       			 move[55]=new Vector3 (  -0.051f,    -0.472f , 1);
       			 move[56]=new Vector3 (  -0.051f,   -0.047f , 1);





	}


	public void OnMouseDown()	{
		if (PlayerPrefs.GetInt("redturn") == 1) return;
		// Off the board, any value other than six does nothing; a six rolled while on the board is
		// handled as an ordinary move of 6.
		if (initpos == -1 && checkCurrentDice())
        {
            transform.position = new Vector3(move[0].x, move[0].y, 1);

            initpos = 0;
            PlayerPrefs.SetInt("currentdice", 0);


        }
        else if (initpos != -1 && pos + PlayerPrefs.GetInt("currentdice") <= move.Length)
        {
            // pos + dice <= 57 keeps the walk within index 56; a roll that would overshoot is
            // neither moved nor spent.
            if (initpos == 0)
            {
                // The extra 1 makes the first walk end on move[dice]: a 6 takes pos from 0 to 7
                // and the walk visits move[0]..move[6].
                pos = pos + PlayerPrefs.GetInt("currentdice") + 1;
                // StartCoroutine runs moveGoti up to its first wait right away, so the loop reads
                // the old initpos before the next line replaces it.
                StartCoroutine("moveGoti");
                initpos = pos;
                PlayerPrefs.SetInt("currentdice", 0);


                print("poss:" + pos);
            }
            else
            {
                pos = pos + PlayerPrefs.GetInt("currentdice");
                StartCoroutine("moveGoti");
                initpos = pos;
                PlayerPrefs.SetInt("currentdice", 0);
                print("pos:" + pos);
            }

        }



    }





	IEnumerator moveGoti()	{

		for(int i=initpos;i<pos;i++){
			transform.position= new Vector3(move[i].x,move[i].y,1);
			yield return new WaitForSeconds(0.2f);
		}
	}


	// Update is called once per frame
	void Update () {

	}
	bool checkCurrentDice(){
		// Exactly six counts; a missing "currentdice" key reads as 0.
		if(PlayerPrefs.GetInt("currentdice")==6){
			return true;
		}
		return false;
	}




}
