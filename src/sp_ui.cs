using UnityEngine;

/// <summary>
/// Only holds inspector references for other scripts. It has no behaviour of its own.
/// </summary>
public class sp_ui : MonoBehaviour {

	public UILabel sp_label;
	public GameObject tamaru;
    public GameObject tamaru_d;
    public GameObject sp_labelg;
    public GameObject tuto_yaji;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
