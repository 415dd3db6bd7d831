/*
 * Toggles sound: sound_sw 0 means on and 1 means off, stored on score and saved in PlayerPrefs.
 * Start and OnClick show the matching on or off image, then ask the sound_onoff component on Main
 * Camera to apply the volume.
 */
using UnityEngine;

public class sound_h_onof : MonoBehaviour
{
    public GameObject on_f;
    public GameObject off_f;
    sound_onoff sound_onoff;
	
	score score;

	// Use this for initialization
    void Start () {

        sound_onoff = GameObject.Find ("Main Camera").GetComponent<sound_onoff>();
		
		score = GameObject.Find ("score").GetComponent<score>();
		
		if(score.sound_sw == 0){
			
			on_f.SetActive(true);
			off_f.SetActive(false);
			
			sound_onoff.s_onoff ();
		
		}else if(score.sound_sw == 1){
			
			on_f.SetActive(false);
			off_f.SetActive(true);
			
			sound_onoff.s_onoff ();
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Flips and saves sound_sw first, because s_onoff reads the value back from score.
	/// </summary>
	void OnClick(){
		if(score.sound_sw == 0){
			
			score.sound_sw = 1;
			
			PlayerPrefs.SetInt ("sound_sw",score.sound_sw);
			
			on_f.SetActive(false);
			off_f.SetActive(true);
			
			sound_onoff.s_onoff();
			
		}else if(score.sound_sw == 1){
			
			score.sound_sw = 0;
			
			PlayerPrefs.SetInt ("sound_sw",score.sound_sw);
			
			on_f.SetActive(true);
			off_f.SetActive(false);
			
			sound_onoff.s_onoff();
		}
	}
}
