/*
 * Slides this object along local x at 7 units per second toward a target picked by move_right: 1
 * goes to -1, 2 and 6 to -1.2, 3 to -0.8, 4 to 0 and 5 to -0.5. Each move plays one random
 * movement sound, and reset snaps the object back to the origin.
 */
using UnityEngine;

public class localmove : MonoBehaviour {
	tt_main tt_main;
	public int move_right;
	/// <summary>
	/// Set on the first frame of a move so that se fires only once; it is cleared only while
	/// move_right is 0.
	/// </summary>
	bool move_seb;
	public GameObject move_se1,move_se2,move_se3;
	GameObject move_se_i;
	// Use this for initialization
	void Start ()
	{

	}
	public void reset(){
		move_right = 0;
		transform.localPosition = new Vector3 (0, 0, 0);
	}
	// Update is called once per frame
	void Update () {
		if (move_right == 1) {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-1, 0, 0), Time.deltaTime * 7);
			if (move_seb == false) {
				move_seb = true;
				se ();
			}
		}else if (move_right == 2) {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-1.2f, 0, 0), Time.deltaTime * 7);
			if (move_seb == false) {
				move_seb = true;
				se ();
			}
		}else if (move_right == 3) {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-0.8f, 0, 0), Time.deltaTime * 7);
			if (move_seb == false) {
				move_seb = true;
				se ();
			}
		}else if (move_right == 4) {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (0, 0, 0), Time.deltaTime * 7);
			if (move_seb == false) {
				move_seb = true;
				se ();
			}
		}else if (move_right == 5) {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-0.5f, 0, 0), Time.deltaTime * 7);
			if (move_seb == false) {
				move_seb = true;
				se ();
			}
		}else if (move_right == 6) {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-1.2f, 0, 0), Time.deltaTime * 7);
			if (move_seb == false) {
				move_seb = true;
				se ();
			}
		}
		if (move_right == 0) {
			if (move_seb) {
				move_seb = false;
			}
		}
	}
	void se(){
		// The integer Range(0,30) gives 0 to 29, so se1 covers 0-10 (11 values), se2 covers 11-20
		// and se3 covers 21-29 (9 values).
		int mm = Random.Range (0, 30);
		if(0<=mm&&10>=mm){
			move_se_i = Instantiate (move_se1);
		}else if(10<mm&&20>=mm){
		move_se_i = Instantiate (move_se2);
		}else if(20<mm&&30>=mm){
		move_se_i = Instantiate (move_se3);
		}


	}
}
