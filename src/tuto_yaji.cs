using UnityEngine;

public class tuto_yaji : MonoBehaviour {

	float ichi;

	tt_main tt_main;	// tt_mainスクリプト参照用

	// Use this for initialization
	void Start () {
		tt_main = GameObject.Find ("tt_main").GetComponent<tt_main> ();
	
		ichi = -0.003f;
	}
	
	// Update is called once per frame
	void Update () {
		// The step is per frame, so the arrow's speed depends on frame rate.
		transform.Translate (ichi, 0, 0);

		// The arrow turns at -340 and 0 local x, and tuto_n clears at the left end.
		if(transform.localPosition.x <= -340)
		{
			ichi = 0.003f;

			tt_main.tuto_n = false;
		}
		else if(transform.localPosition.x >= 0)
		{
			ichi = -0.003f;
		}
	}

}
