/*
 * Fills a gauge sprite each time gage_up is called and flashes feedback labels that label_f hides
 * a second later. Once the gauge is full, a click through OnClick empties it, starts tt_main's
 * special motion and runs a short slow-motion window before the follow-up motion.
 */
using UnityEngine;

public class hitu_gage : MonoBehaviour {
	UISprite sliderCtrl; // <= UIスライダーのスクリプト


	public float sp_gage;
	public UISprite sprite;
	public GameObject hitu_s;
	public GameObject hitu_eff;
	public GameObject hitu_eff2;
	public GameObject hitu_eff3;
	bool cahara_f;
	public GameObject razer_kan;
	GameObject razer_kan_i;
	public GameObject razer_hatu;
	GameObject razer_hatu_i;


	bool tame_kan;

	public tt_main tt_main;
	score score;
	float sp_up;

	public GameObject osoi,hayai,best,best_max,best_max2;
	public UILabel p_point;
	// Use this for initialization

	bool sp_tamaru;
	void Start ()
	{
		sliderCtrl = GetComponent<UISprite>();
		score = GameObject.Find ("score").GetComponent<score> ();
		sliderCtrl.fillAmount = 0;
		// Step per gage_up call is 0.1, 0.05, 0.01 or 0.005 for levels 0 to 3; any other level
		// leaves sp_up at 0.
		if (score.pl_level == 0) {
			sp_up = 0.1f;
		} else if (score.pl_level == 1) {
			sp_up = 0.05f;
		} else if (score.pl_level == 2) {
			sp_up = 0.01f;
		} else if (score.pl_level == 3) {
			sp_up = 0.005f;
		}
	}

	// Update is called once per frame
	void Update () {
		if (cahara_f == false) {
			cahara_f = true;
		}
	}
	public void osoi_f(){
		osoi.SetActive (true);
		Invoke ("label_f",1);
	}
	public void hayai_f(){
		hayai.SetActive (true);
		Invoke ("label_f",1);
	}
	void label_f(){
		osoi.SetActive (false);
		hayai.SetActive (false);
		best.SetActive (false);
		best_max.SetActive (false);
		best_max2.SetActive (false);
	}
	public void gage_up(){
		if (sp_gage < 1) {
			sp_gage += sp_up;
			sliderCtrl.fillAmount = sp_gage;
			sprite.color = new Color(255,255,255,sp_gage);
		}
		if (sp_gage >= 1) {
			if (tame_kan == false) {
				tame_kan = true;
			}


			hitu_s.SetActive (true);
				hitu_eff.SetActive (true);
				hitu_eff2.SetActive (true);
				hitu_eff3.SetActive (true);
		}
		// The first full call shows best_max and later ones show best_max2, because reset leaves
		// sp_tamaru set. Below full, p_point shows sp_up*100, so 0.05 shows 5.
		if (sp_gage >= 1) {
			
			if (sp_tamaru) {
				best_max2.SetActive (true);
				Invoke ("label_f", 1);
			} else {
				sp_tamaru = true;
				best_max.SetActive (true);
				Invoke ("label_f", 1);
			}
		} else {
			best.SetActive (true);
			float pp = sp_up*100;
			p_point.text = pp.ToString();
			Invoke ("label_f",1);
		}
	}
	public void reset(){
		sp_gage = 0;
		tt_main.sp_on = true;
		sprite.color = new Color(255,255,255,0);
		hitu_s.SetActive (false);
		hitu_eff.SetActive (false);
		hitu_eff2.SetActive (false);
		hitu_eff3.SetActive (false);
		sliderCtrl.fillAmount = sp_gage;
	}
	void srow(){
		// Invoke runs on scaled time, so at 0.1 speed this 0.3 s wait lasts about 3 real seconds.
		Time.timeScale = 0.1f;
		Invoke ("srow2", 0.3f);
	}
	void srow2(){
		tt_main.pl_mot_sp2 ();
	
		Time.timeScale = 1;
		 
		tame_kan = false;
	}
	void OnClick(){


	// Acts only with a full gauge and a nonzero tt_main.hit_on. reset clears the effects first,
	// and then hitu_eff3 is shown again.
	if (sp_gage >= 1&&tt_main.hit_on!=0) {
			reset ();

			
			hitu_eff3.SetActive (true);
			tt_main.pl_mot_sp ();
		
			Invoke ("srow",0.1f);

		}
	}
}
