/*
 * Gives the camera object two parameterless methods. One finds tt_main by name and forwards
 * first_tap to it, and the other clears a fixed set of Animator bool parameters.
 */
using UnityEngine;

public class cam_fal : MonoBehaviour {

	private Animator com_anim;

	private tt_main tt_main;

	void Start () {

	}
	
	void first_tap(){
		
		this.tt_main = GameObject.Find("tt_main").GetComponent<tt_main>();
		this.tt_main.first_tap();
		
	}
  
   void false_com_anim(){

		//アニメーター判定をfalseに
		com_anim = GetComponent<Animator>();
		com_anim.SetBool("fw",false);
		com_anim.SetBool("sarve",false);
		com_anim.SetBool("tooi4",false);
		com_anim.SetBool("tooi3",false);

		com_anim.SetBool("fw_r",false);
		com_anim.SetBool("fw_l",false);

		com_anim.SetBool("fw_r_tooi3",false);
		com_anim.SetBool("fw_l_tooi3",false);

		com_anim.SetBool("fw_r_tooi4",false);
		com_anim.SetBool("fw_l_tooi4",false);
   }
	
	void Update () {
	}
}
