/*
 * Applies score.sound_sw to the global AudioListener volume: 0 gives full volume, 1 gives silence,
 * and any other value leaves the volume as it is.
 */
using UnityEngine;

public class sound_onoff : MonoBehaviour {

	score score;
	
	// Use this for initialization
	
	void Start () {
	
		score = GameObject.Find ("score").GetComponent<score>();
		
		if(score.sound_sw == 0){
			
			AudioListener.volume = 1;
			
		}else if(score.sound_sw == 1){
			
			AudioListener.volume = 0;
		}
		
	}

    public void s_onoff(){
		
		score = GameObject.Find ("score").GetComponent<score>();
		
		if(score.sound_sw == 0){
			
			AudioListener.volume = 1;
			
		}else if(score.sound_sw == 1){
			
			AudioListener.volume = 0;
		}
		
	}
	
}
