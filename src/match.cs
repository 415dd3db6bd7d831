/*
 * Shows score.max_tensu in jhai and picks which of m_up and m_dw is visible: 3 shows only m_up, 11
 * shows only m_dw, and other values leave both as they are; ww shows both.
 */
using UnityEngine;

public class match : MonoBehaviour {
	public GameObject m_up;
	public GameObject m_dw;
	score score;
	public UILabel jhai;

	// Use this for initialization
	void Start () {
		score = GameObject.Find("score").GetComponent<score>();
		if (score.max_tensu == 3) {			
			dw ();
		} else if(score.max_tensu == 11){			
			up ();
		} 
		jhai.text = score.max_tensu.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void up(){
		m_up.SetActive (false);
		m_dw.SetActive (true);
	}
	public void dw(){
		m_up.SetActive (true);
		m_dw.SetActive (false);
	}
	public void ww(){
		m_up.SetActive (true);
		m_dw.SetActive (true);
	}
}
