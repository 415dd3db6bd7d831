/*
 * Handles clicks on menu and in-game buttons: OnClick branches on this GameObject's own name, so
 * one component does different things on different buttons. Most branches require score.b_rock to
 * be false and then set it, which makes it a shared input lock. b_rock_f clears that lock after a
 * delayed Invoke, while branches that load a scene through FadeManager leave it set until the next
 * Start clears it. Menu transitions play states on the ui_anim Animator and set bools on com_anim,
 * which mot_f resets shortly afterwards. Sound effects are spawned by instantiating prefabs. The
 * pause buttons stop and resume game time through Time.timeScale.
 */
using UnityEngine;

public class push_ui : MonoBehaviour {

	score score;

	public GameObject ui_anim;
	public GameObject com_anim;
	
	Animator ui_anim0;
	Animator com_anim0;

	public UILabel rank;
    public UILabel jsyou;
    public UILabel jhai;
    public UILabel esyou;

    public prize prize;
	
	public GameObject open_se;
	public GameObject close_se;
	public GameObject kouka_se ;
	GameObject se_i;

	public result result;
    public GameObject tittle_pl;

	AdmobManager AdmobManager;

	bool pose=false;
	public push_ui push_ui_i;

	public GameObject rock_hd;
    public GameObject rock_vhd;

	// Use this for initialization
	void Start () {
	
		// Both score and AdmobManager are expected on the GameObject named "score". Clearing
		// b_rock here releases a lock left set by a button that loaded this scene.
		score=GameObject.Find ("score").GetComponent<score>();
		AdmobManager = GameObject.Find ("score").GetComponent<AdmobManager>();
		score.b_rock = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each sound helper only instantiates its prefab; se_i holds just the most recent clone.
	/// </summary>
	void open_s(){
		
		se_i = Instantiate(open_se);
		
	}
	void close_s(){
		
		se_i = Instantiate(close_se);
		
	}
	void kouka_s(){
		
		se_i = Instantiate(kouka_se);
		
	}

	/// <summary>
	/// Runs about 0.1 s after a branch sets one of these bools, so each works as a one-shot trigger
	/// on com_anim rather than a held state.
	/// </summary>
	void mot_f(){
		
		com_anim0.SetBool ("sentaku",false);
		com_anim0.SetBool ("main",false);
		com_anim0.SetBool ("huku",false);
	}

	/// <summary>
	/// Scheduled one second after a menu transition to release the shared input lock.
	/// </summary>
	void b_rock_f(){
		score.b_rock = false;
	}

    /// <summary>
    /// Shop schedules this one second after opening; retrun2 schedules c_kaiten_f, which plays
    /// "tittle" again.
    /// </summary>
    void c_kaiten(){

        Animator tittle0 = tittle_pl.GetComponent<Animator>();
        tittle0.Play ("tittle2");
    }

    void c_kaiten_f(){

        Animator tittle0 = tittle_pl.GetComponent<Animator>();
        tittle0.Play ("tittle");
    }

	void OnClick(){
		
		// The lock test keeps a second button from starting a transition while one is still
		// running.
		if(name == "play" && !score.b_rock){
			
			score.b_rock = true;
			
			// Animators are stored in fields because mot_f reads com_anim0 later through Invoke.
			ui_anim0 = ui_anim.GetComponent<Animator>();
			com_anim0 = com_anim.GetComponent<Animator>();
			
			ui_anim0.Play ("b_all_f");
			
			com_anim0.SetBool ("sentaku",true);

			rank.text = score.p_total_lank.ToString();

            jsyou.text = score.syouri.ToString();
            esyou.text = score.syouri.ToString();

            // Ranks count down toward 1 as the player wins (see result), so ranks 1 to 9 set both
            // title unlock flags and hide both lock overlays.
            if(score.p_total_lank >= 1 && score.p_total_lank <=9){

                score.tittle_rock_vh = true;
                rock_vhd.SetActive(false);

                score.tittle_rock_h = true;
                rock_hd.SetActive(false);
            }
			
			// mot_f clears the sentaku bool after 0.1 s; b_rock_f unlocks input after 1 s.
			Invoke ("mot_f",0.1f);
			Invoke ("b_rock_f",1f);
			
			open_s();
			
			kouka_s();
			
		}else if(name == "retrun" && !score.b_rock){
			
			score.b_rock = true;

			Invoke ("b_rock_f",1f);
			
			ui_anim0 = ui_anim.GetComponent<Animator>();
			com_anim0 = com_anim.GetComponent<Animator>();
			
			ui_anim0.Play ("b_all_r");
			
			com_anim0.SetBool ("main",true);
			
			close_s();
			
			kouka_s();
			
		}else if(name == "retrun2" && !score.b_rock){
			
			score.b_rock = true;
			
			Invoke ("b_rock_f",1f);
			
			ui_anim0 = ui_anim.GetComponent<Animator>();
			com_anim0 = com_anim.GetComponent<Animator>();
			
			ui_anim0.Play ("b_all_s2");
			
			com_anim0.SetBool ("main",true);
			
			close_s();
			
			kouka_s();

            Invoke("c_kaiten_f", 0.3f);
			
		}else if(name == "shop" && !score.b_rock){
			
			score.b_rock = true;
			
			Invoke ("b_rock_f",1f);
			
            jsyou.text = score.syouri.ToString();
            esyou.text = score.syouri.ToString();
			ui_anim0 = ui_anim.GetComponent<Animator>();
			com_anim0 = com_anim.GetComponent<Animator>();
			
			ui_anim0.Play ("b_all_s");
			
			Invoke ("mot_f",0.1f);
			
			com_anim0.SetBool ("huku",true);

			open_s();
			
			kouka_s();

            Invoke("c_kaiten", 1.0f);
			
		}else if(name == "easy" && !score.b_rock){
			
			score.b_rock = true;
			
			// pl_level maps easy, normal, hard and varyhard to 0, 1, 2 and 3.
			score.pl_level = 0;

			open_s ();
			
			FadeManager.Instance.LoadLevel ("load",0.3f);
			
		}else if(name == "tutorial" && !score.b_rock){
			
			score.b_rock = true;

			score.pl_level = 0;

			// The tutorial uses the easy level and sets tutorial to 1; pose_h sets it back to 0.
			score.tutorial = 1;
			
			open_s ();
			
			FadeManager.Instance.LoadLevel ("load",0.3f);
			
		}else if(name == "normal" && !score.b_rock){
			
			score.b_rock = true;
			
			score.pl_level = 1;

			open_s ();
			
			FadeManager.Instance.LoadLevel ("load",0.3f);
			
		}else if(name == "hard" && !score.b_rock){
			
			score.b_rock = true;
			
			score.pl_level = 2;

			open_s ();
			
			FadeManager.Instance.LoadLevel ("load",0.3f);
			
		}else if(name == "varyhard" && !score.b_rock && score.tittle_rock_vh){
			
			// Only reachable while tittle_rock_vh is true, which the play branch sets for ranks 1
			// to 9.
			score.b_rock = true;
			
			score.pl_level = 3;

			open_s ();
			
			FadeManager.Instance.LoadLevel ("load",0.3f);

        }else if(name == "tittle" && !score.b_rock){
			
			score.b_rock = true;
			
			open_s ();
			
			FadeManager.Instance.LoadLevel ("tittle",0.3f);
                       
        }else if(name == "next" && !score.b_rock){

            score.b_rock = true;

            open_s ();

            // Chooses the level from the rank with score's band limits, by default 120 and above
            // gives 0, 60–119 gives 1, 10–59 gives 2 and 1–9 gives 3. A rank of 75 fails the first
            // test and matches the second, so pl_level becomes 1. A rank in no band leaves
            // pl_level unchanged.
            if(score.p_total_lank >= score.p_total_lank_e2){
			
			    score.pl_level = 0;
			
		    }else if(score.p_total_lank >= score.p_total_lank_n2 && score.p_total_lank <= score.p_total_lank_n1){
			
			    score.pl_level = 1;
			
		    }else if(score.p_total_lank >= score.p_total_lank_h2 && score.p_total_lank <= score.p_total_lank_h1){
			
			    score.pl_level = 2;
			
		    }else if(score.p_total_lank >= score.p_total_lank_vh2 && score.p_total_lank <= score.p_total_lank_vh1){
			
			    score.pl_level = 3;

		    }

            FadeManager.Instance.LoadLevel ("load",0.3f);
            
        }else if(name == "kosu_ok" && !score.b_rock){

            score.b_rock = true;

            ui_anim0 = ui_anim.GetComponent<Animator>();
            ui_anim0.Play ("kosu2");

            Invoke ("b_rock_f",1f);

            // result hides the prize panel and shows the next buttons, each one second later.
            result.kosu_kesu();

            close_s();

        }else if(name == "mup" && !score.b_rock){

            // max_tensu steps through 3, 5 and 11: mup goes up one step and stays at 11, calling
            // the matching match animation. These two branches check the lock but do not set it.
            match match0 = ui_anim.GetComponent<match>();
            
            if(score.max_tensu ==5){

                score.max_tensu = 11;

                match0.up();

            }else if(score.max_tensu ==3){

                score.max_tensu = 5;

                match0.ww();
            }

            jhai.text = score.max_tensu.ToString();

        }else if(name == "mdw" && !score.b_rock){

            match match0 = ui_anim.GetComponent<match>();
            
            // Mirror of mup: one step down, stopping at 3.
            if(score.max_tensu ==11){

                score.max_tensu = 5;

                match0.ww();

            }else if(score.max_tensu ==5){

                score.max_tensu = 3;

                match0.dw();
            }

            jhai.text = score.max_tensu.ToString();

        }else if(name == "mirinix" && !score.b_rock){

            score.tap_action = true;

            Application.OpenURL("http://studio-home.example");

        }else if(name == "privacy" && !score.b_rock){

            // The system language picks the page: Japanese opens one page, any other language the
            // other.
            score.tap_action = true;

            if("Japanese" != Application.systemLanguage.ToString ()){
			
			    Application.OpenURL("http://policy-site.example/Privacypolicy_e.html");
			    
		    }else{
			
			    Application.OpenURL("http://policy-site.example/PrivacyPolicy.html");
			    
		    }

        }else if(name == "more_game" & !score.b_rock){

            // lovin and tap_action are set on score before the interstitial ad is requested.
            score.lovin = true;
            score.tap_action = true;

            AppLovin.ShowInterstitial ();

        }else if(name == "pose" && !pose){
			
			// pose stops the pause menu from being opened twice. A timeScale of 0 also freezes
			// scaled-time updates and Invoke timers while the menu is up.
			open_s();
			
			pose = true;
			
			ui_anim.SetActive(true);
			
			Time.timeScale = 0;
		
		}else if(name == "pose_r"){
			
			// Clears pose on the referenced push_ui_i rather than on this component, so the pause
			// button referenced there can open the menu again.
			push_ui_i.pose = false;
			
			close_s();
			
			Time.timeScale = 1;
			
			ui_anim.SetActive(false);
		
		}else if(name == "pose_h"){

            // timeScale is restored before loading because it persists across scene loads.
            score.tutorial = 0;

			Time.timeScale = 1;
			
			FadeManager.Instance.LoadLevel ("tittle",0.3f);
		
		}
	}
}
