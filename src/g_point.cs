using UnityEngine;

public class g_point : MonoBehaviour
{
	score score;
	public UILabel poin;
	public GameObject poui;
	// Use this for initialization
	void Start () {
		score = GameObject.Find ("score").GetComponent<score> ();
		poin.text = score.max_tensu.ToString ();
		// The points panel hides itself four seconds after start; the label text is set only once.
		Invoke ("kesu", 4);
	}
	void kesu(){
		poui.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
