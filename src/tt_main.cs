/*
 * Runs one two-sided ball match in Unity. Start spawns the player and opponent models, sets ranks
 * and score labels from the shared score component, and schedules the first serve. Each serve goes
 * through first0, first or first2, which spawn a ball pinned to the server's hand until toss
 * releases it, and hits go through Shoot, which solves a launch to a target and applies it as an
 * impulse. When a rally ends, finish_f0 and finish_f award the point, finish_f2 decides whether
 * the game is over, and finish_f3 resets the ball and picks the next server. Most steps are
 * chained with timed Invoke calls, so their delays set the order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds all match state on one component; pl_mot and ene_mot are reached only through the model
/// instances spawned in Start.
/// </summary>
public class tt_main : MonoBehaviour {

	public GameObject ball;
	/// <summary>
	/// The ball in play. ball_b and boll_bone replace it, and reset_pe destroys it. Update, power_b
	/// and the ball effect methods read it, so a ball must exist when they run.
	/// </summary>
	public GameObject ball_i;
	/// <summary>
	/// Rigidbody of ball_i, set again whenever a new ball is spawned; Shoot, net, toss2, ridi_f and
	/// FixedUpdate all act on it.
	/// </summary>
	public Rigidbody rb;
	public GameObject player_m;
	public GameObject player_m_i;
	public GameObject ene_m00;
	public GameObject ene_m01;
	public GameObject ene_m02;
	public GameObject ene_m03;
	public GameObject ene_m04;
	public GameObject ene_m05;
	public GameObject ene_m06;
	public GameObject ene_m07;
	public GameObject ene_m08;
	public GameObject ene_m09;
	public GameObject ene_m10;
	public GameObject ene_m11;
	public GameObject ene_m12;
	public GameObject ene_m13;
	public GameObject ene_m14;
	public GameObject ene_m_i;
	GameObject s_pos;
	public float boll_kyori;
	public float boll_kyori_e;
	public int ball_p_state; //0=start,1=move,2=sty
	public int ball_e_state; //0=start,1=move,2=stay
	public int hit_on;       //0=not,1=ene,2=pl
	private bool timming_b;
	public int hit_ball;      //0=not,1=atk,2=afash
	public int ene_ply_idou;   //0=not,
	public bool ply_on;
	public bool b_right;
	float power;
	pl_mot pl_mot;
	ene_mot ene_mot;
	bool rary;
	//tensu
	public UILabel p_tensu;
	public UILabel e_tensu;
	public UILabel p_tensu2;  //tensu_ui
	public UILabel e_tensu2;  //tensu_ui
	public UILabel p_tensu3;  //tensu_ui_b
	public UILabel e_tensu3;  //tensu_ui_b
	//rank
	public UILabel p_rank;
	public UILabel e_rank;
	public UILabel p_rank_e;
	public UILabel e_rank_e;
	//SP
	public UILabel sp_tensu;
	public UILabel sp_tensu_b;//best
	//won
	public GameObject p_won;
	public GameObject e_won;
	//tarn_ui
	public GameObject p_tarn;
	public GameObject e_tarn;
	public GameObject p_tarn_ui_b;
	public GameObject p_tarn_ui_r;
	public GameObject e_tarn_ui_b;
	public GameObject e_tarn_ui_r;
	//match
	public GameObject match;
	public GameObject match_p;
	public GameObject match_e;
	//deuce
	public GameObject deuce;
	public Animator tarn_ui_anim;
	//game set
	public GameObject p_set_g;
	public GameObject game_set_ui;
	//SP
	public GameObject sp_tensu_top;
	public GameObject sp_tensu_top_b;
	//hit_pos
	public GameObject hit_pos;
	public GameObject hit_pos_c;
	//pl_tarn
	public  GameObject kaiten_child;
	/// <summary>
	/// Serves made by the current server since the last handover; reset_pe adds one per point
	/// outside the tutorial, and finish_f3 passes the serve over when it reaches 2.
	/// </summary>
	int tarn_kaisu;
	public bool ene_tarn;
	public bool pl_tarn;
	bool fast_tarn;
	public bool stay;
	//set tensu
	int max_tensu; //11or21
	int game_set_p;//plscore
	int game_set_e;//enescore
	//tensu
	int p_score;
	int e_score;
	//finish
	public int finish;    //0=not,1=ene,2=pl
	public bool uchikaeshi_f;
	public bool net_on;
	//henkyu hikari
	public int henkyu_syurui_p;
	public int henkyu_syurui_e;
	//kc_position;
	public float kc_position;
	//all no haiti
	public bool all_rock;
	//service
	public int serve_k;
	//score
	score score;
	//hikigechi
	public GameObject h0;
	public GameObject h1;
	public GameObject ene_b_pos_s;
	public GameObject ene_b_pos_b;
	//power
	float pow;
	float kyori;
	float kyori_s0;
	float kyori_s1;
	float kyori_s2;
	float kyori_s3;
	float kyori_s4;
	float kyori_s5;
	float kyori_s6;
	float kyori_s7;
	public float ez_pos1;
	public float ez_pos2;
	public float ez_pos3;
	public float ez_pos4;
	public float pz_pos1;
	public float pz_pos2;
	public float pz_pos3;
	public float pz_pos4;
	//ball pos
	bool ball_pos_pl;
	bool ball_pos_en;
	//serve
	public bool sarve_master;
	public int move_right;
	public int move_right_e;
	//sp
	public float sp_gage;//0~100
	public bool sp_on;
	ball_s ball_s;
	GameObject timming_i;
	/// <summary>
	/// Timing window state: 1 while the player's serve toss is tracked, 3 while an attack is
	/// tracked; Update sets 2 once the ball has passed, and timming_des then resets it to 0.
	/// </summary>
	public int timming_f;//shoot timming
	public float timming_kyori;
	public GameObject col_h1_ene;
	public GameObject col_h1_pl;
	public Vector3 pl_move_pos;
	public Vector3 en_move_pos;
	public GameObject on_table_col;
	public bool ball_out;
	public GameObject osoi;    //slow_UI
	public GameObject osoi2;   //slow_UI2
	public GameObject hayai;   //fast_UI
	public GameObject hayai2;  //fast_UI2
	public GameObject best;    //best_UI
	public GameObject sp_u;    //sp_UI
	public GameObject best_max;//best_max_UI

	public GameObject hayai_max;//fast_max_UI
	public GameObject osoi_max; //slow_max_UI
	public GameObject sp_col;//sp_col_UI
	public GameObject sp_ui;//sp_ui_sc
	public Camera m_camera;//sp_cam
	public bool sp_kou;
	public bool huri_renzoku;

	int tensa_p;
	bool matchi_pp;
	bool deuce_pp;
	public GameObject tobidashi_se;
	public GameObject tobidashi_se2;
	public GameObject hit_se;
	public GameObject end_se;
	public GameObject game_set_se;
	GameObject se_i;

	//tuto
	public GameObject tuto_u1;
	public GameObject tuto_u2;
	public GameObject tuto_u3;
	public GameObject tuto_u4;//stage0
	public GameObject tuto_s; //add
	public GameObject tuto_s2;
    public GameObject tuto_s25;
    public GameObject tuto_s3;
    public GameObject tuto_s4;
    public GameObject tuto_swipe1;
    public GameObject tuto_tap;
    public GameObject sound1;
    public GameObject sound2;
    public GameObject sound3;
    public GameObject sound4;
    public GameObject sound5;
    AdmobManager AdmobManager;

    public bool tuto_n;
    //ene
    public bool ene_sp_on;
    //saisyo kou
    System.TimeSpan ts5;
    System.TimeSpan ts3;
    System.TimeSpan ts2;
    System.TimeSpan ts1;
    /// <summary>
    /// Zero-length span used as the floor for the remaining ad cooldown in timmer.
    /// </summary>
    System.TimeSpan ts4 = new System.TimeSpan(0, 0, 0, 0);
    System.TimeSpan ts;
    System.DateTime startDateTime;
    System.DateTime endDateTime;
    System.DateTime oldDateTime;
    public int t_timer_on;
    int tim;
    private string datetimeString;
    public GameObject koukoku_l;
    public UILabel kou_j;
    public UILabel kou_e;
    int kou_kaisu;

    // Use this for initialization
    void Start () {
		//nokori jikan
		tim=60*60*3;
		bone_pl();
		bone_ene ();
		pl_tarn = true;
		ene_tarn = false;
		// 0 lights the player-side serve indicators, matching pl_tarn being true.
		ep_trurn_u (0);
		// first0 does not touch score itself; first00, which reads score.tutorial, runs only after
		// this 3 second delay, by which time score has been looked up below.
		first0 (3.0f);
		// Both score and AdmobManager are taken from the scene object named score; max_tensu and
		// all rank fields below depend on that object existing.
		score = GameObject.Find ("score").GetComponent<score>();
        AdmobManager = GameObject.Find("score").GetComponent<AdmobManager>();
        max_tensu = score.max_tensu;
		// Caches the height bands from h0 and h1 that power_b uses, so h0 and h1 must already be
		// in place.
		takasa_pow ();

		//ez
		ez_pos1=3.7f;
		ez_pos4=7;
		float ez_a = ez_pos4-ez_pos1;
		ez_pos2 =ez_pos1 + (ez_a/3);
		ez_pos3 =ez_pos1 + (ez_a/3)*2;
		//pz
		pz_pos1=ez_pos1*-1;
		pz_pos2=ez_pos2*-1;
		pz_pos3=ez_pos3*-1;
		pz_pos4=ez_pos4*-1;
		p_rank.text=score.p_total_lank.ToString();
		p_rank_e.text=score.p_total_lank.ToString ();
		// The opponent rank is derived from the player's total rank and the chosen level: clamped
		// to that level's bounds from score or set one away from the player. For level 0, a rank
		// below p_total_lank_e2 and above p_total_lank_n1 leaves e_total_lank as it already was.
		if (score.pl_level == 0) {//n3
			if (score.p_total_lank >= score.p_total_lank_e2) {
				score.e_total_lank = score.p_total_lank - 1;
			} else if(score.p_total_lank <= score.p_total_lank_n1) {
				score.e_total_lank = score.p_total_lank_e2;
			}
			e_rank.text = score.e_total_lank.ToString ();
			e_rank_e.text = score.e_total_lank.ToString ();
		} else if (score.pl_level == 1) {//n
			if (score.p_total_lank > score.p_total_lank_n1) {
				score.e_total_lank = score.p_total_lank_n1;
			} else if (score.p_total_lank >= score.p_total_lank_n2) {
				score.e_total_lank = score.p_total_lank - 1;
			} else {
				score.e_total_lank = score.p_total_lank_n2;
			}
			e_rank.text = score.e_total_lank.ToString ();
			e_rank_e.text = score.e_total_lank.ToString ();
		} else if (score.pl_level == 2) {//h
			if (score.p_total_lank > score.p_total_lank_h1) {
				score.e_total_lank = score.p_total_lank_h1;
			} else if (score.p_total_lank >= score.p_total_lank_h2) {
				score.e_total_lank = score.p_total_lank - 1;
			} else {
				score.e_total_lank = score.p_total_lank_h2;
			}
			e_rank.text = score.e_total_lank.ToString ();
			e_rank_e.text = score.e_total_lank.ToString ();
		} else if (score.pl_level == 3) {//vh
			if (score.p_total_lank > score.p_total_lank_vh1) {
				score.e_total_lank = score.p_total_lank_vh1;
			} else if (score.p_total_lank > score.p_total_lank_vh2) {
				score.e_total_lank = score.p_total_lank - 1;
			} else {//ath
				score.e_total_lank = score.p_total_lank + 1;
			}
			e_rank.text = score.e_total_lank.ToString ();
			e_rank_e.text = score.e_total_lank.ToString ();
		}

		p_tensu.text = "0";
		p_tensu2.text = "0";
		p_tensu3.text = "0";
		e_tensu.text = "0";
		e_tensu2.text = "0";
		e_tensu3.text = "0";
		score.p_tensu = 0;
		score.e_tensu = 0;
		score.katimake = false;
		//se
		if (score.sound == 0) {
			se_i = Instantiate (sound1);
			score.sound = 1;
		} else if (score.sound == 1) {
			se_i = Instantiate (sound2);
			score.sound = 2;
		} else if (score.sound == 2) {
			se_i = Instantiate (sound3);
			score.sound = 3;
		} else if (score.sound == 3) {
			se_i = Instantiate (sound4);
			score.sound = 4;
		} else if (score.sound == 4) {
			se_i = Instantiate (sound5);
			score.sound = 0;
		}
	}
	/// <summary>
	/// Swaps the two pairs of serve indicators: 0 activates the player's _r and the enemy's _b
	/// objects, and any other value activates the opposite pair.
	/// </summary>
	void ep_trurn_u(int tarn) {
		if (tarn == 0) {
			p_tarn_ui_b.SetActive (false);
			p_tarn_ui_r.SetActive (true);
			e_tarn_ui_b.SetActive (true);
			e_tarn_ui_r.SetActive (false);
		} else {
			p_tarn_ui_b.SetActive (true);
			p_tarn_ui_r.SetActive (false);
			e_tarn_ui_b.SetActive (false);
			e_tarn_ui_r.SetActive (true);
		}
	}
	//ui_df_pos
	void tarn_ui_anim_o() {
		tarn_ui_anim.Play ("tensu_base_o"); 
		if (matchi_pp) {
			Animator match_anim = match.GetComponent<Animator> ();
			match_anim.Play ("match2"); 
			Invoke ("matchi_f2",1);
		}
		if (deuce_pp) {
			Animator deuce_anim = deuce.GetComponent<Animator> ();
			deuce_anim.Play ("match2"); 
			Invoke ("matchi_f2",1);
		}
	}
	public void spm_f() {
	}
	void spm_f2() {
	}
	void open_s() {
		se_i = Instantiate (tobidashi_se);
	}
	void open_s2() {
		se_i = Instantiate (tobidashi_se2);
	}
	void hit_s() {
		se_i = Instantiate (hit_se);
	}
	void end_s() {
		se_i = Instantiate (end_se);
	}
	void game_set_s() {
		se_i = Instantiate (game_set_se);
	}
	void tarn_ui_anim_s() {
		tarn_ui_anim.Play ("tensu_base_s");
	}
	/// <summary>
	/// Invoked 0.4 s after a player toss; from then on Update measures how close the ball is to the
	/// ideal serve height.
	/// </summary>
	void timming_eff() {
		timming_f = 1;
	}

	public void timming_eff2() {
		timming_f = 3;
	}
	/// <summary>
	/// Ends a timing window. It removes any timing marker and resets timming_f to 0, overriding the
	/// 2 that Update sets just before calling it; in tutorial step 1 it also shows the tap prompt
	/// again.
	/// </summary>
	public void timming_des() {
		if (timming_i != null) {
			Destroy (timming_i);
		}
		timming_f = 0;
        if(score.tutorial == 1)
        tuto_tap.SetActive(true);

    }
	public void timming_ui() {
	}

	public void uchikaeshi() {
		uchikaeshi_f = false;
	}
	/// <summary>
	/// Entry point when a rally ends. Outside the tutorial (0) the point is scored after 1 s; steps
	/// 1 to 7 and 9 only show a tutorial panel and score nothing; step 8 moves to 9 and scores; 10
	/// and 11 show other panels; any other value does nothing.
	/// </summary>
	public void finish_f0() {
		if (score.tutorial == 0) {
			Invoke ("finish_f", 1);
		} else if (score.tutorial == 1||score.tutorial == 2 || score.tutorial == 3 || score.tutorial == 4 || score.tutorial == 5||score.tutorial == 6 || score.tutorial == 7) {
            tuto_s.SetActive(true);
        } else if (score.tutorial == 8) {
            score.tutorial = 9;
            Invoke("finish_f", 1);
        } else if (score.tutorial == 9) {
            tuto_s.SetActive(true);
        } else if (score.tutorial == 10) {
            tuto_s2.SetActive(true);
        } else if (score.tutorial == 11) {
            tuto_s3.SetActive(true);
        }
  }
   public void tuto_hiritu() {
        ene_mot.tuto_hiritu();
    }
    public void tuto_hiritu2() {
        ene_mot.tuto_hiritu2();
    }
    /// <summary>
    /// finish must be set before this runs: 1 gives the point to the enemy, any other value to the
    /// player. It plays the end sound, poses both models, shows the winner label and updates the
    /// labels, then schedules finish_f2.
    /// </summary>
    public void finish_f() {
		end_s ();
		tarn_ui_anim_s ();
		//winner loser
		if (finish == 1) {
			ene_mot.wen1 ();
			pl_mot.false_atk ();
		} else {
			ene_mot.false_atk ();
			pl_mot.wen1 ();
		}
		//winner_e
		if (finish == 1) {
			e_won.SetActive (true);
		} else {
			p_won.SetActive (true);
		}
		//tensu
		if (finish == 1) {
			
			// e_tensu is rewritten only on an enemy point and p_tensu only on a player point; the
			// 2 and 3 label sets are refreshed for both sides every time.
			e_score=e_score + 1;
			e_tensu.text = e_score + "";
			p_tensu3.text = p_score + "";
			e_tensu3.text = e_score + "";
			p_tensu2.text = p_score + "";
			e_tensu2.text = e_score + "";
			score.e_tensu = e_score;
		} else {
			p_score=p_score + 1;
			p_tensu.text = p_score + "";
			score.p_tensu = p_score;
			p_tensu2.text = p_score + "";
			e_tensu2.text = e_score + "";
			p_tensu3.text = p_score + "";
			e_tensu3.text = e_score + "";
		}
		//match
		if (p_score > e_score) {
			if (p_score < max_tensu) {
				if (max_tensu - p_score == 1) {
					matchi_f ();
				}
			} else if (p_score >= max_tensu) {
				if (p_score - e_score == 1) {
					matchi_f ();
				}
			}
		} else if (p_score < e_score) {
			if (e_score < max_tensu) {
				if (max_tensu - e_score == 1) {
					matchi_f ();
				}
			} else if (e_score >= max_tensu) {
				if (e_score - p_score == 1) {
					matchi_f ();
				}
			}
		} else if (p_score == e_score) {
			print ("koko0");
			if (p_score >= max_tensu - 1) {
				print ("koko1");
				deuce_f ();
			}
		}
        // Cleared for the next rally before the game-end check runs one second later.
        ene_ply_idou = 0;
        Invoke ("finish_f2", 1.0f);
	}
	/// <summary>
	/// The game ends only when a side has reached max_tensu and leads by 2 or more. With max 11,
	/// 11-9 and 13-11 end it, while 11-10 and 12-11 go on to finish_f3 for another serve. Both
	/// branches apply the same 2-point rule; the first covers scores past max_tensu.
	/// </summary>
	void finish_f2() {
		if (p_score > max_tensu || e_score > max_tensu) {
			if (p_score > e_score) {
				tensa_p = p_score - e_score;
			} else {
				tensa_p = e_score - p_score;
			}
			if (tensa_p >= 2) {
				e_won.SetActive (false);
				p_won.SetActive (false);
				if (p_score > e_score) {
					game_set (true);
				} else {
					game_set (false);
				}
			} else {
				Invoke ("finish_f3", 1.0f);
			}
		} else if (p_score == max_tensu || e_score == max_tensu) {
			int ten = 0;
			if (p_score > e_score) {
				ten = p_score - e_score;
			} else {
				ten = e_score - p_score;
			}
			if (ten >= 2) {
				e_won.SetActive (false);
				p_won.SetActive (false);
				if (p_score > e_score) {
					game_set (true);
				} else {
					game_set (false);
				}
			} else {
				Invoke ("finish_f3", 1.0f);
			}
		} else {
			Invoke ("finish_f3", 1.0f);
		}
    }
    /// <summary>
    /// Shows the match banner for whoever leads; matchi_pp makes tarn_ui_anim_o animate and clear
    /// it at the next serve.
    /// </summary>
    void matchi_f() {
		matchi_pp = true;
		match.SetActive (true);
		if (p_score > e_score) {
			match_p.SetActive (true);
		} else {
			match_e.SetActive (true);
		}
	}
	void matchi_f2() {
		matchi_pp = false;
		deuce_pp = false;
		match.SetActive (false);
		deuce.SetActive (false);
		match_e.SetActive (false);
		match_p.SetActive (false);
	}
	void deuce_f() {
		deuce.SetActive (true);
		deuce_pp = true;
	}
	/// <summary>
	/// syouhai true means the player won, giving false for main_syouhai and katimake; a loss sets
	/// both true. Final scores are copied into score, the ad timer is updated, and seni_result runs
	/// 3 seconds later.
	/// </summary>
	void game_set(bool syouhai) {
		game_set_s ();
		if (syouhai) {
			//syouhai
			score.main_syouhai = false;
			score.katimake = false;
		} else {
			score.main_syouhai=true;
			score.katimake = true;
		}
		score.e_tensu = e_score;
		score.p_tensu = p_score;
		game_set_ui.SetActive (true);
		timmer ();
        Invoke("seni_result", 3f);
    }

    /// <summary>
    /// Tracks a 3-hour ad window in PlayerPrefs. With t_timer_on 0 it starts a new window: it saves
    /// the current time as ticks and sets kou_kaisu to 2, which seni_result later saves. With 1 it
    /// rebuilds the end from the saved start, so a start saved 1 hour ago leaves ts3 = 2 h. If the
    /// start is older than 3 hours, ts drops below zero, the counters reset, and the method calls
    /// itself once, taking the 0 branch.
    /// </summary>
    void timmer()
        {
         t_timer_on = PlayerPrefs.GetInt("t_timer_on");
         startDateTime = System.DateTime.Now;
         ts1 = new System.TimeSpan(0, 0, 0, tim);
         kou_kaisu = PlayerPrefs.GetInt("kou_kaisu");
         if (t_timer_on == 0)
            {
             print("timmer1");
             t_timer_on = 1;
             PlayerPrefs.SetInt("t_timer_on", t_timer_on);
             PlayerPrefs.SetString("startDateTime", startDateTime.Ticks.ToString());  
             endDateTime = startDateTime + ts1;
             koukoku_l.SetActive(true);
             kou_kaisu = 2;
             kou_j.text = kou_kaisu.ToString();
             ts = endDateTime - System.DateTime.Now;
            }
        else if(t_timer_on == 1)
            {
             print("timmer2");
             datetimeString = PlayerPrefs.GetString("startDateTime");
             // long.Parse needs a stored number here; the 0 branch is what writes startDateTime
             // before t_timer_on is saved as 1.
             oldDateTime = new System.DateTime(long.Parse(datetimeString));
             ts2 = startDateTime - oldDateTime;
             ts3 = ts1 - ts2;
             endDateTime = startDateTime + ts3;
             ts = endDateTime - System.DateTime.Now;
             if (kou_kaisu==1)
            {
             koukoku_l.SetActive(true);
             kou_j.text = kou_kaisu.ToString();
            }
             if (ts < ts4)
            {
                  ts = ts4;  
                  score.applovin_kaisu = 0;
                  t_timer_on = 0;
                  PlayerPrefs.SetInt("t_timer_on", t_timer_on);
                  timmer();
            }
        }
    }
    /// <summary>
    /// Shows at most one interstitial per game: the AdmobManager one when applovin_kaisu is 0, the
    /// AppLovin one when it is 1. Each uses up one kou_kaisu showing (2 → 1 → 0, saved to
    /// PlayerPrefs). Once kou_kaisu is 0, no ad shows until timmer opens a new window. The result
    /// scene loads in every case.
    /// </summary>
    void seni_result()
    {
      if (score.applovin_kaisu == 0 && kou_kaisu > 0)
      {
       startDateTime = System.DateTime.Now;
       AdmobManager.InterstitialShow();
       score.applovin_kaisu = score.applovin_kaisu + 1;
       kou_kaisu = 1;
       PlayerPrefs.SetInt("kou_kaisu", kou_kaisu);
      }
      else if (score.applovin_kaisu == 1 && kou_kaisu>0)
       {
        AppLovin.ShowInterstitial();
        score.applovin_kaisu = score.applovin_kaisu + 1;
        kou_kaisu = 0;
        PlayerPrefs.SetInt("kou_kaisu", kou_kaisu);
       }
        SceneManager.LoadSceneAsync("result");
    }
    /// <summary>
    /// Clears per-rally state between points. The ball effects are switched off through ball_s
    /// before ball_i is destroyed, because ball_s belongs to that ball. tarn_kaisu counts up only
    /// outside the tutorial, so in the tutorial the same side keeps serving.
    /// </summary>
    public void reset_pe() {
		net_on = false;
		stay = false;
		finish = 0;
		sp_on=false;
		ball_p_state=0;
		ball_e_state=0;
		ball_eff_r ();
		e_won.SetActive (false);
		p_won.SetActive (false);
		ball_pos_pl = false;
		ball_pos_en = false;
		if (score.tutorial == 0) {
			tarn_kaisu = tarn_kaisu + 1;
		}
		pl_mot.p_reset ();
		ene_mot.e_reset ();
		Destroy (ball_i);
	}

	//ball_reset
	void finish_f3() {
		
		// The server keeps the serve while tarn_kaisu is below 2, then the serve passes over and
		// the count restarts. The player serves first, so after point 1 the count is 1 and the
		// player serves again; after point 2 it is 2, so the enemy takes over and the count goes
		// back to 0.
		reset_pe ();
		if (pl_tarn && tarn_kaisu < 2) {
			p_tarn.SetActive (true);
			open_s ();
			first ();
		} else if (ene_tarn && tarn_kaisu < 2) {
			e_tarn.SetActive (true);
			open_s ();
			first2 ();
		} else if (pl_tarn && tarn_kaisu == 2) {
			pl_tarn = false;
			ene_tarn = true;
			ep_trurn_u (1);
			tarn_kaisu = 0;
			e_tarn.SetActive (true);
			open_s ();
			first2 ();
		} else if (ene_tarn && tarn_kaisu == 2) {
			pl_tarn = true;
			ene_tarn = false;
			ep_trurn_u (0);
			tarn_kaisu = 0;
			p_tarn.SetActive (true);
			open_s ();
			first ();
		}
		// tarn_ui_f hides the banners and clears all_rock after 1.5 s; the serve animation and any
		// match or deuce banner follow at 3 s.
		Invoke ("tarn_ui_anim_o", 3);
		Invoke ("tarn_ui_f", 1.5f);
	}
	void tarn_ui_f() {
		all_rock=false;
		e_tarn.SetActive (false);
		p_tarn.SetActive (false);
	}
	//UIff
	public void osoi_f() {
		osoi.SetActive(true);
		Invoke ("label_f", .5f);
	}
	public void hayai_f() {
		hayai.SetActive(true);
		Invoke ("label_f", .5f);
	}
	public void osoi_f2() {
		osoi2.SetActive(true);
		Invoke ("label_f", .5f);
	}
	public void hayai_f2() {
		hayai2.SetActive(true);
		Invoke ("label_f", .5f);
	}
	public void best_f() {
		best.SetActive(true);
		Invoke ("label_f", .5f);
	}
	/// <summary>
	/// sp_tensu_up and sp_tensu_up_best schedule no hide of their own, so their labels stay until
	/// some other popup's label_f runs. The "f0" format rounds to a whole number, e.g. 12.6 shows
	/// as 13.
	/// </summary>
	public void sp_tensu_up(float spup) {
		sp_tensu_top.SetActive (true);
		sp_tensu.text = spup.ToString("f0");
	}
	public void sp_tensu_up_best(float spup) {
		sp_tensu_top_b.SetActive (true);
		sp_tensu_b.text = spup.ToString("f0");
	}
	public void best_max_t() {
		best_max.SetActive (true);
		Invoke ("label_f", .5f);
	}
	public void hayai_max_t() {
		hayai_max.SetActive (true);
		Invoke ("label_f", .5f);
	}
	public void osoi_max_t() {
		osoi_max.SetActive (true);
		Invoke ("label_f", .5f);
	}
	public void best_max2_t() {
		best.SetActive (true);
		Invoke ("label_f", .5f);
	}
	public void sp_f() {
		sp_u.SetActive (true);
		Invoke ("label_f", .5f);
	}
	public void label_f() {
		osoi.SetActive(false);
		osoi2.SetActive(false);
		sp_u.SetActive(false);
		hayai.SetActive(false);
		hayai2.SetActive(false);
		best.SetActive(false);
		best_max.SetActive(false);
		hayai_max.SetActive(false);
		osoi_max.SetActive(false);
		sp_tensu_top.SetActive(false);
		sp_tensu_top_b.SetActive(false);
	}
	public void rary_on() {
		if (!rary) {
			rary = true;
		}
	}
	//pow
	void takasa_pow () {
		// Splits the height from h0 up to h1 into six equal bands that power_b reads. For h0 at
		// 0.8 and h1 at 2.0, kyori is 1.2 and the band edges are 0.8, 1.0, 1.2 and so on up to
		// 2.0; kyori_s6 and kyori_s7 both land on h1's height.
		kyori = h1.transform.position.y - h0.transform.position.y;
		kyori_s0 = h0.transform.position.y;
		// kyori_s1..s6 step up from h0's height by one sixth of the height difference.
		kyori_s1 = kyori_s0 + kyori/6;
		kyori_s2 = kyori_s0 + kyori/6*2;
		kyori_s3 = kyori_s0 + kyori/6*3;
		kyori_s4 = kyori_s0 + kyori/6*4;
		kyori_s5 = kyori_s0 + kyori/6*5;
		kyori_s6 = kyori_s0 + kyori/6*6;
		kyori_s7 = h1.transform.position.y;
	}
	/// <summary>
	/// Hit power from the ball's current height and the hitter's distance along z. The height band
	/// gives a base: the height times 3 to 5 inside the bands, 3 at or below h0, 7 at or above h1.
	/// The base is multiplied by strong, then again by strong and a distance factor of 1 to 1.5.
	/// Example: a ball at 1.1 gives 1.1 * 3.5 = 3.85; strong 1.2 makes 4.62; z_pos -5.0 becomes
	/// 5.0, which lies in the 4.8 to 5.9 band, so 4.62 * 1.2 * 1.2 ≈ 6.65.
	/// </summary>
	public float power_b (float strong,float z_pos,int ep) {
		pow = 0;
		// Only the distance matters, so both halves of the court share the same ez_pos bands.
		if (z_pos < 0) {
			z_pos = z_pos* -1;
		}
		if (ball_i.transform.position.y > kyori_s0 && ball_i.transform.position.y < kyori_s1) {
			pow = ball_i.transform.position.y * 3;
		} else if (ball_i.transform.position.y >= kyori_s1 && ball_i.transform.position.y < kyori_s2) {
			pow = ball_i.transform.position.y * 3.5f;
		} else if (ball_i.transform.position.y >= kyori_s2 && ball_i.transform.position.y < kyori_s3) {
			pow = ball_i.transform.position.y * 4;
		} else if (ball_i.transform.position.y >= kyori_s3 && ball_i.transform.position.y < kyori_s4) {
			pow = ball_i.transform.position.y*4.2f;
		} else if (ball_i.transform.position.y >= kyori_s4 && ball_i.transform.position.y < kyori_s5) {
			pow = ball_i.transform.position.y*4.8f;
		} else if (ball_i.transform.position.y >= kyori_s5 && ball_i.transform.position.y < kyori_s6) {
			pow = ball_i.transform.position.y * 5;
		} else if (ball_i.transform.position.y <= kyori_s0) {
			pow = 3;
		} else if (ball_i.transform.position.y >= kyori_s7) {
			pow = 7;
		}

		pow= pow * strong;
		if (z_pos <= ez_pos1) {
			pow=pow * strong*1f;
		} else if (z_pos >= ez_pos1 && z_pos < ez_pos2) {
			pow=pow * strong*1.1f;
		} else if (z_pos >= ez_pos2 && z_pos < ez_pos3) {
			pow=pow * strong*1.2f;
		} else if (z_pos >= ez_pos3 && z_pos < ez_pos4) {
			pow=pow * strong*1.3f;
		} else if (z_pos >= ez_pos4) {
			pow=pow * strong*1.5f;
		}
		return pow;
	}
	public void first_tap() {
		sarve_master = false;
	}
	/// <summary>
	/// Second half of first0: shows the serve banner, poses the server and spawns the ball after
	/// 0.6 s; tutorial steps 1 and 9 add their prompts 1.5 s later.
	/// </summary>
	void first00() {
		p_tarn.SetActive (true);
		open_s ();
		Invoke ("tarn_ui_f", 1.1f);
		pl_mot.sarve ();
		StartCoroutine (ball_b (0.6f, true));
        if (score.tutorial == 1) {
            Invoke("tuto1", 1.5f);
        }else if(score.tutorial == 9) {
            Invoke("tuto25", 1.5f);
        }

    }
    void tuto1() {
        tuto_u1.SetActive(true);
        tuto_tap.SetActive(true);
    }
    void tuto25() {
        tuto_s25.SetActive(true);
        tuto_hiritu();
        tuto_tap.SetActive(true);
    }
    public void tuto1s() {
        tuto_u1.SetActive(false);
    }
    public void tuto25s() {
        tuto_s25.SetActive(false);
    }
    public void tuto2() {
        tuto_swipe1.SetActive(true);
        tuto_u2.SetActive(true);
    }
    public void tuto2_del() {
        tuto_swipe1.SetActive(false);
        tuto_u2.SetActive(false);
    }
    public void tuto3_del() {
        pl_mot.tuto_yaji_f();
        tuto_u3.SetActive(false);
    }
    public void tuto3() {
        pl_mot.tuto_yaji_t();
        tuto_u3.SetActive(true);
    }
    public void tuto4() {
        pl_mot.tuto_yaji_t();
        tuto_u4.SetActive(true);
    }
    public void tuto4_del() {
        pl_mot.tuto_yaji_f();
        tuto_u4.SetActive(false);
    }
    public void tuto_pls() {
        pl_mot.tuto_sp();
    }
    /// <summary>
    /// Used for the opening serve. It sets all_rock, which tarn_ui_f later clears, and sets up the
    /// serve pose now; the banner and ball come from first00 after timming seconds.
    /// </summary>
    public void first0(float timming) {
		sarve_master = true;
		hit_ball = 0;
		serve_k = 1;
		all_rock=true;
		pl_mot.sarve0 ();
		Invoke ("first00", timming);
		Invoke ("tarn_ui_anim_o", 2);
	}

	/// <summary>
	/// Player serve after a point: the same steps as first0 and first00, done at once.
	/// </summary>
	void first () {
		sarve_master = true;
		hit_ball = 0;
		serve_k=1;
		p_tarn.SetActive (true);
		open_s ();
		all_rock=true;
		Invoke ("tarn_ui_f", 1.1f);
		pl_mot.sarve0 ();
		pl_mot.sarve ();
		StartCoroutine (ball_b (0.6f, true));
		Invoke ("tarn_ui_anim_o", 2);
        if (score.tutorial == 9) {
            Invoke("tuto25", 1.5f);
        }
    }
	//atk
	void first2 () {
		// Enemy serve: the ball is pinned to ene_mot.s_pos instead of the player's hand, and no
		// tutorial prompt is scheduled.
		e_tarn.SetActive (true);
		all_rock=true;
		Invoke ("tarn_ui_f", 1.1f);
		StartCoroutine (ball_b (0.6f, false));
		ene_mot.sarve ();
		Invoke ("tarn_ui_anim_o", 2);
	}
	//ball
	IEnumerator ball_b(float time,bool pl_em) {
		// ball_i, rb and ball_s are set only after this wait, so calls that use them, such as
		// toss, must come later than 0.6 s into the serve.
		yield return new WaitForSeconds(time);
		ball_i = Instantiate (ball);
		rb = ball_i.GetComponent<Rigidbody> ();
		ball_s = ball_i.GetComponent<ball_s> ();
		// The flag makes Update pin the new ball to the server's hand point every frame until
		// toss2 clears it.
		if (pl_em) {
			ball_pos_pl = true;
		} else {
			ball_pos_en = true;
		}
		yield return 0;
	}
	/// <summary>
	/// Spawns a ball already under physics, unlike ball_b, which leaves it pinned; the ball is not
	/// attached to either side.
	/// </summary>
	public void boll_bone(Vector3 pos) {
		ball_i = Instantiate (ball);
		rb = ball_i.GetComponent<Rigidbody> ();
		rb.isKinematic = false;
		ball_s = ball_i.GetComponent<ball_s> ();
	}
	/// <summary>
	/// After ball_eff_n, ball_eff_b or ball_eff_s, exactly one of the three trail effects is
	/// active; ball_eff_r turns all three off.
	/// </summary>
	public void ball_eff_n () {
		ball_s.normal_eff.SetActive (true);
		ball_s.best_eff.SetActive (false);
		ball_s.spcial_eff.SetActive (false);
	}
	public void ball_eff_b () {
		ball_s.normal_eff.SetActive (false);
		ball_s.best_eff.SetActive (true);
		ball_s.spcial_eff.SetActive (false);
	}
	public void ball_eff_s () {
		ball_s.normal_eff.SetActive (false);
		ball_s.best_eff.SetActive (false);
		ball_s.spcial_eff.SetActive (true);
	}
	void ball_eff_r () {
		ball_s.normal_eff.SetActive (false);
		ball_s.best_eff.SetActive (false);
		ball_s.spcial_eff.SetActive (false);
	}

	/// <summary>
	/// Puts the ball back in the player's hand: physics is switched off, the ball is pinned again,
	/// and moto2 sets serve_k back to 1 after 0.2 s.
	/// </summary>
	public void moto() {
		
		Invoke ("moto2", 0.2f);
		rb.isKinematic = true;
		ball_pos_pl = true;

	}
	/// <summary>
	/// true lets physics move the ball; false makes it kinematic so that only direct position
	/// changes move it.
	/// </summary>
	public void ridi_f(bool on) {
		if (!on) {
			rb.isKinematic = true;
		}else {
			rb.isKinematic = false;
		}
	}
	public void moto2() {
		serve_k = 1;
	}
	/// <summary>
	/// Spawns the player model and caches its pl_mot, which most methods here call; Start runs it
	/// before first0 for that reason.
	/// </summary>
	void bone_pl() {
		player_m_i = Instantiate (player_m);
		pl_mot = player_m_i.GetComponent<pl_mot> ();
	}
	/// <summary>
	/// Spawns the opponent model and caches ene_mot, used for serving, resets, poses and tutorial
	/// calls.
	/// </summary>
	void bone_ene() {
		int rndom = UnityEngine.Random.Range (0, 150);
		rndom = 0;
		if (rndom >= 0 && rndom <= 9) {
			ene_m_i = Instantiate (ene_m00);
		}else if (rndom >= 10 && rndom <= 19) {
			ene_m_i = Instantiate (ene_m01);
		}else if (rndom >= 20 && rndom <= 29) {
			ene_m_i = Instantiate (ene_m02);
		}else if (rndom >= 30 && rndom <= 39) {
			ene_m_i = Instantiate (ene_m03);
		}else if (rndom >= 40 && rndom <= 49) {
			ene_m_i = Instantiate (ene_m04);
		}else if (rndom >= 50 && rndom <= 59) {
			ene_m_i = Instantiate (ene_m05);
		}else if (rndom >= 60 && rndom <= 69) {
			ene_m_i = Instantiate (ene_m06);
		}else if (rndom >= 70 && rndom <= 79) {
			ene_m_i = Instantiate (ene_m07);
		}else if (rndom >= 80 && rndom <= 89) {
			ene_m_i = Instantiate (ene_m08);
		}else if (rndom >= 90 && rndom <= 99) {
			ene_m_i = Instantiate (ene_m09);
		}else if (rndom >= 100 && rndom <= 109) {
			ene_m_i = Instantiate (ene_m10);
		}else if (rndom >= 110 && rndom <= 119) {
			ene_m_i = Instantiate (ene_m11);
		}else if (rndom >= 120 && rndom <= 129) {
			ene_m_i = Instantiate (ene_m12);
		}else if (rndom >= 130 && rndom <= 139) {
			ene_m_i = Instantiate (ene_m13);
		}
		else if (rndom >= 140 && rndom <= 150) {
			ene_m_i = Instantiate (ene_m14);
		} else {
			ene_m_i = Instantiate (ene_m00);
		}
			ene_mot = ene_m_i.GetComponent<ene_mot> ();
	}
	// Update is called once per frame
	void Update () {
		//timming
		if (timming_f == 1) {
			// Serve timing (state 1). Above serve_pos_best1, the distance to that point is
			// measured. Between serve_pos_best2 and serve_pos_best, the ball is in the best zone
			// and the distance is fixed at 0.01. Above serve_pos_best but not above
			// serve_pos_best1, timming_kyori keeps its last value. Once the ball falls below
			// serve_pos_best2, the window ends.
			if(ball_i.transform.position.y > pl_mot.serve_pos_best.transform.position.y ) {
				if(ball_i.transform.position.y > pl_mot.serve_pos_best1.transform.position.y ) {
					timming_kyori = Vector3.Distance(ball_i.transform.position, pl_mot.serve_pos_best1.transform.position);
				} 
			} else if (ball_i.transform.position.y > pl_mot.serve_pos_best2.transform.position.y) {
					timming_kyori = .01f;
			} else {
				timming_f = 2;
				timming_des ();
			}
		}else if(timming_f == 3) {
			// Attack timing (state 3): the gap is how far the ball still lies beyond atk_pos2
			// along z, shrinking as it arrives; once the ball crosses, the window ends.
			if(ball_i.transform.position.z > pl_mot.atk_pos2.transform.position.z) {
				timming_kyori = ball_i.transform.position.z - pl_mot.atk_pos2.transform.position.z;
			} else {
				timming_f = 2;
				timming_des ();
			}
		}

		// Pinning runs after the timing checks each frame and overrides any physics motion while a
		// flag is set.
		if (ball_pos_pl) {
			ball_i.transform.position = pl_mot.s_pos.transform.position;
		}
		if (ball_pos_en) {
			ball_i.transform.position = ene_mot.s_pos.transform.position;
		}
	}
	/// <summary>
	/// Launches ball_i from m_shootPoint so it lands on the target. speed fixes the flight time
	/// from the horizontal distance; the launch speed and elevation for that time are then solved
	/// and applied as an impulse. rb must be the current, non-kinematic ball.
	/// </summary>
	public void Shoot(Vector3 i_targetPosition,Transform m_shootPoint,float speed)
	{
			ShootFixedSpeedInPlaneDirection(i_targetPosition,speed,m_shootPoint);
	}
	private void ShootFixedSpeedInPlaneDirection(Vector3 i_targetPosition, float i_speed,Transform m_shootPoint)
	{
		// A speed of 0 or less would give no usable flight time, so the shot is skipped with a
		// warning.
		if ( i_speed <= 0 ) 
		{
			Debug.LogWarning("!!");
			return;
		}

		Vector2 shootPosition_XZ = new Vector2(m_shootPoint.transform.position.x,m_shootPoint.transform.position.z);
		Vector2 targetPosition_XZ = new Vector2(i_targetPosition.x,i_targetPosition.z);
		float distance_XZ = Vector2.Distance(targetPosition_XZ,shootPosition_XZ);
		// Example: a target 4 units away horizontally at speed 8 gives a 0.5 s flight. A target
		// straight above or below the shoot point gives 0 distance and 0 time;
		// ComputeVectorXYFromTime turns that into a zero vector, so ShootFixedTime warns and
		// skips.
		float time = distance_XZ / i_speed;

		ShootFixedTime(i_targetPosition,time,m_shootPoint);

	}

	private void ShootFixedTime(Vector3 i_targetPosition, float i_time,Transform m_shootPoint)
	{
		// Both helpers solve the same horizontal and vertical velocity pair; one returns its
		// length, the other its angle.
		float v0 = ComputeVectorFromTime(i_targetPosition,i_time,m_shootPoint);
		float angle = ComputeAngleFromTime(i_targetPosition,i_time,m_shootPoint);

		if ( v0 <= 0 ) 
		{
			Debug.LogWarning("!!");
			return;
		}

		Vector3 shootVector = ConvertVectorToVector3(v0,angle,i_targetPosition,m_shootPoint);
		InstantiateShootObject(shootVector,m_shootPoint);

	}


	private float ComputeVectorFromTime(Vector3 i_targetPosition, float i_time,Transform m_shootPoint)
	{


		Vector2 v0_xy = ComputeVectorXYFromTime(i_targetPosition,i_time,m_shootPoint);


		float x = v0_xy.x;
		float y = v0_xy.y;
		float nx = x*x+y*y;
		if ( nx <= 0 ) 
		{
			return 0;
		}
		float v0 = Mathf.Sqrt(nx);
		return v0;

	}

	private float ComputeAngleFromTime(Vector3 i_targetPosition, float i_time,Transform m_shootPoint)
	{


		Vector2 v0_xy = ComputeVectorXYFromTime(i_targetPosition,i_time,m_shootPoint);


		float x = v0_xy.x;
		float y = v0_xy.y;

		float a = Mathf.Atan2(y,x);
		float angle = a * Mathf.Rad2Deg;
		return angle;

	}

	/// <summary>
	/// Returns the horizontal and vertical speed for a throw that reaches the target in i_time: vx
	/// = d / t and vy = (y1 - y0) / t + g t / 2, from y1 = y0 + vy t - g t² / 2. Example: d = 4, t
	/// = 0.5, y0 = 1, y1 = 0.8 and g = 9.81 give vx = 8 and vy = -0.4 + 2.4525 = 2.0525, so v0 ≈
	/// 8.26 at about 14.4 degrees.
	/// </summary>
	private Vector2 ComputeVectorXYFromTime(Vector3 i_targetPosition, float i_time,Transform m_shootPoint)
	{
		if ( i_time <= 0 ) 
		{
			return Vector2.zero;
		}

		Vector2 shootPosition_XZ = new Vector2(m_shootPoint.transform.position.x,m_shootPoint.transform.position.z);
		Vector2 targetPosition_XZ = new Vector2(i_targetPosition.x,i_targetPosition.z);
		float distance_XZ = Vector2.Distance(targetPosition_XZ,shootPosition_XZ);


		float x1 = distance_XZ;
		// With Unity's default gravity of -9.81 on y, g is 9.81 here.
		float g = -Physics.gravity.y;

		float y0 = m_shootPoint.transform.position.y;
		float y1 = i_targetPosition.y;
		float time = i_time;




		float vx0 = x1 / time;
		float vy0 = ((y1 - y0) / time) + g * time / 2;

		return new Vector2(vx0,vy0);


	}

	/// <summary>
	/// Builds the 3D launch velocity. A vector of length v0 along +x is tilted up by the elevation
	/// angle about z, then turned so that +x points from the shooter to the target. Heights are
	/// zeroed first so this turn is about the vertical only.
	/// </summary>
	private Vector3 ConvertVectorToVector3(float i_v0, float i_angle, Vector3 i_targetPosition,Transform m_shootPoint)
	{

		Vector3 shootPosition = m_shootPoint.transform.position;
		Vector3 targetPosition = i_targetPosition;

		shootPosition.y = 0;
		targetPosition.y = 0;

		Vector3 shootVector = (targetPosition - shootPosition).normalized;


		Quaternion targetRotation = Quaternion.FromToRotation(Vector3.right,shootVector);



		Vector3 direction = i_v0 * Vector3.right;

		direction = targetRotation * Quaternion.AngleAxis(i_angle,Vector3.forward) * direction;

		return direction;

	}

	/// <summary>
	/// Clears the old velocity; an impulse of velocity times mass then changes the velocity by
	/// exactly the solved vector, whatever the ball's mass. The same vector is applied as torque,
	/// and the hit sound plays.
	/// </summary>
	private void InstantiateShootObject(Vector3 i_shootVector,Transform m_shootPoint)
	{
		Vector3 shootPower = i_shootVector * rb.mass;
		rb.velocity = Vector3.zero;
		rb.AddForce (shootPower, ForceMode.Impulse);
		rb.AddTorque (shootPower);
		hit_s ();
	}
	/// <summary>
	/// Stops the ball dead and sets net_on; reset_pe clears it for the next point.
	/// </summary>
	public void net() {
		rb.velocity = Vector3.zero;
		net_on = true;
	}
	/// <summary>
	/// While b_right is set, pushes the ball along x with the force given to b_right_f on every
	/// physics step; b_right_f2 ends this 0.3 s after b_right_f.
	/// </summary>
	void FixedUpdate() {
		if (b_right) {
			rb.AddForce (new Vector3 (power, 0, 0), ForceMode.Force);
		}
	}
	void b_right_f2() {
		b_right = false;
	}
	/// <summary>
	/// Turns on the player's special camera and plays attack 3 with hit_eff2; pl_mot_sp2 turns the
	/// camera off again.
	/// </summary>
	public void pl_mot_sp() {
		pl_mot.sp_cam.SetActive (true);
		pl_mot.atk (pl_mot.hit_eff2, 3);
	}
	public void pl_mot_sp2() {
		pl_mot.sp_cam.SetActive (false);
	}
	public void debug_ball() {
		rb.isKinematic = false;
	}
	/// <summary>
	/// Tutorial steps 1 and 9 hide the tap prompt; the toss itself follows 0.2 s later in toss2.
	/// </summary>
	public void toss() {
        if (score.tutorial == 1||score.tutorial == 9) {
         tuto_tap.SetActive(false);
        }
        Invoke("toss2",0.2f);
	}
	/// <summary>
	/// Releases the pin and throws the ball straight up with an impulse of 6.1 on y, a velocity
	/// change of 6.1 divided by the ball's mass. Only a player serve opens the timing window, 0.4 s
	/// later.
	/// </summary>
	public void toss2 () {
		ball_pos_pl = false;
		ball_pos_en = false;
		if(pl_tarn) {
			Invoke ("timming_eff", 0.4f);
		}

		rb.isKinematic = false;
		rb.AddForce (new Vector3 (0, 6.1f, 0), ForceMode.Impulse);
	}
	public void b_right_f(float pow) {
		power = pow;
		b_right = true;
        Invoke ("b_right_f2",0.3f);
	}

	/// <summary>
	/// Returns the last object found with the tag, or null when none has it; with several tagged
	/// objects, which one comes last depends on the order FindGameObjectsWithTag returns them.
	/// </summary>
	GameObject serchTag(string tagName)
	{
		GameObject targetObj = null;
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag (tagName)) {
			targetObj = obj;
		}
		return targetObj;
	}
}
