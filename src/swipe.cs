/*
 * Animates a looping swipe hint that moves up by 0.03 each frame. When it passes y 0.19–0.21, it
 * clears tt_main.tuto_n and shrinks to zero scale. Between 0.65 and 0.75, it restores its scale
 * and jumps back to its start position.
 */
using UnityEngine;

public class swipe : MonoBehaviour {

    public tt_main tt_main;

	// Use this for initialization
	void Start () {
	
        transform.localPosition = new Vector3(0.2f, -0.26f, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
        transform.Translate(0,0.03f,0);
        if(transform.localPosition.y <= 0.21f){
            if(transform.localPosition.y >= 0.19f){
                tt_main.tuto_n = false;
                transform.localScale = new Vector3(0,0,0);
            }
        }
        if(transform.localPosition.y >= 0.65f){
            if(transform.localPosition.y <= 0.75f){
                transform.localScale = new Vector3(1,0.5f,0);
                transform.localPosition = new Vector3(0.2f, -0.26f, 0);
                
            }
        }
	}
}
