/*
 * Cycles three dots so that one is visible at a time, advancing every half second while loop_f
 * stays false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ochi_load_ten : MonoBehaviour {
	public GameObject ten1,ten2,ten3;
	bool loop_f;
	// Use this for initialization
	void Start () {
		StartCoroutine(ten_mot(0.5f));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator ten_mot(float time){
		while (loop_f == false) {
			yield return new WaitForSeconds (time);

			ten2.SetActive (true);
			ten1.SetActive (false);
			yield return new WaitForSeconds (time);
			ten3.SetActive (true);
			ten2.SetActive (false);
			yield return new WaitForSeconds (time);
			ten1.SetActive (true);
			ten3.SetActive (false);
			// Waits one frame before rechecking loop_f, which this class never sets, so the cycle
			// repeats for the object's lifetime.
			yield return 0;
		}
	}
}
