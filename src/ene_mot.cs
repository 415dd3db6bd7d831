/*
 * Runs the computer-controlled opponent in a ball rally, sharing nearly all its state through
 * fields of the scene's tt_main object. While tt_main.ene_ply_idou is 2, Update slides the
 * opponent along x toward tt_main.en_move_pos, plays one step animation per movement phase, and
 * calls uchikaeshi once the ball comes within 1.5 units of atk_pos. uchikaeshi picks a tagged
 * target object, raycasts to set the player's move point, fills the SP gauge, plays a swing
 * animation and hit effect, computes shot power and calls tt_main.Shoot, then sets ene_ply_idou to
 * 1. Serves chain sarve, sarve2, toss and uchikaeshi through Invoke timers. e_reset and gage0
 * return the gauge and its UI to empty.
 */
using UnityEngine;

public class ene_mot : MonoBehaviour
{
	/// <summary>
	/// Serve spot: e_reset puts the ball here, and the serve branch of uchikaeshi takes its z for
	/// the ball before shooting.
	/// </summary>
	public GameObject s_pos;
	/// <summary>
	/// Point the ball's distance is measured from each frame; a distance of 1.5 or less can trigger
	/// a return.
	/// </summary>
	public GameObject atk_pos;
	/// <summary>
	/// Model turned in Update toward the player or toward the chosen hit position; only its
	/// rotation is changed here.
	/// </summary>
	public GameObject pol_model;
	GameObject target;
	GameObject target2;
	tt_main tt_main;
	/// <summary>
	/// Exclusive upper bound for pos_no in rallies: with 7, Random.Range(1, 7) yields 1 to 6.
	/// </summary>
	int ran;
	/// <summary>
	/// 1-based index into the objects found by tag, used to choose the next hit position.
	/// </summary>
	int pos_no;
	/// <summary>
	/// Start position captured in Start and restored by e_reset.
	/// </summary>
	Vector3 old_pos;
	float boll_kyori;
	float pow;
	float z_pos;
	float ene_b_pos1, ene_b_pos2, ene_b_pos3, ene_b_pos4;
	/// <summary>
	/// Movement phase read by Update: 0 waiting, 1 ready to pick z_pos, 2 moving; uchikaeshi sets
	/// it back to 0.
	/// </summary>
	int move_on;
	/// <summary>
	/// Set to 1 once the idou_on timer is scheduled, so Update schedules it once per phase;
	/// uchikaeshi clears it.
	/// </summary>
	int bp_kankei;
	public localmove localmove;
	/// <summary>
	/// Last nonzero return kind, starting at 1; together with the current tt_main.henkyu_syurui_e
	/// it picks the step animation.
	/// </summary>
	int old_henkyu_syurui;
	/// <summary>
	/// Latch so Update chooses only one step animation per movement phase; cleared by uchikaeshi
	/// and e_reset.
	/// </summary>
	bool move_mot_on;
	int f_or_b;
	/// <summary>
	/// Threshold against f_or_b: with 50, the values 1 to 49 (49 of the 99 possible) take the
	/// back-step branch.
	/// </summary>
	int f_or_b_hiritu;
	public Animator pl_anim;
	/// <summary>
	/// Set when a back step was chosen; uchikaeshi then plays an l_mb animation with its effect at
	/// eff_pos3, and clears it.
	/// </summary>
	bool back_on;
	int atk_ran;
	/// <summary>
	/// False: the model faces the player object. True: it faces tt_main.hit_pos_c, from a return
	/// until move_right_on runs 0.7 s later.
	/// </summary>
	bool kougeki_rot;
	Vector3 newRotation;
	/// <summary>
	/// True from toss until the serve shot fires, so uchikaeshi uses the serve target, serve power
	/// and serve animation.
	/// </summary>
	bool sarve_mot;

	//エフェクト用
	public GameObject eff_pos1;
	public GameObject eff_pos2;
	public GameObject eff_pos3;
	public GameObject eff_pos4;

	public GameObject hit_eff1;
	public GameObject hit_eff2;
	public GameObject hit_eff3;
	GameObject hit_eff_i;
	GameObject eff_model;

	//裏表用
	int uchikaeshi_line;
	string line_name;
	float pl_zpos;

	//距離比較用
	bool kyori_hikaku;

	score score;

	//SP用
	public GameObject ene_sp;
	GameObject ene_sp_i;
	public GameObject ene_sp_p;
	Vector3 ene_sp_pos;
	Vector3 labelPos;
	Camera MainCamera;
	Camera UICamera;
	/// <summary>
	/// sp_gage runs from 0 to 1 and is shown as 0 to 100; sp_gage_hiritu is the gain per return.
	/// </summary>
	float sp_gage,sp_gage_hiritu;
	UISlider sliderCtrl;
	public GameObject aura_eff;
	sp_ui sp_ui;

	public GameObject sp_se,sp_se2,sp_ui_se;
	GameObject se_i;


	// Use this for initialization
	void Start()
	{
		// GameObject.Find returns null when no active object has the name, so these lookups need
		// the named objects present at start.
		tt_main = GameObject.Find("tt_main").GetComponent<tt_main>();
		MainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		UICamera = GameObject.Find("Camera").GetComponent<Camera>();
		ene_sp_i = Instantiate(ene_sp);
		sliderCtrl = ene_sp_i.transform.GetComponent<UISlider>();
		sp_ui = ene_sp_i.transform.GetComponent<sp_ui>();
		// The gauge widget is activated 0.1 s later by spgage_t.
		Invoke("spgage_t", 0.1f);

		ran = 7;
		old_pos = transform.position;
		old_henkyu_syurui = 1;


		f_or_b_hiritu = 50;

		score = GameObject.Find("score").GetComponent<score>();

		target = serchTag("p_model");

		ene_b_pos1 = tt_main.ene_b_pos_s.transform.position.z;
		ene_b_pos4 = tt_main.ene_b_pos_b.transform.position.z;


		// Splits the z span into thirds: with ene_b_pos1 = 0 and ene_b_pos4 = 3, ene_b_pos2 is 1
		// and ene_b_pos3 is 2.
		ene_b_pos2 = ene_b_pos1 + (ene_b_pos4 - ene_b_pos1) / 3;
		ene_b_pos3 = ene_b_pos1 + ((ene_b_pos4 - ene_b_pos1) / 3) * 2;

		// A level outside 0 to 3 leaves sp_gage_hiritu at its default 0, so the gauge would not
		// rise.
		if (score.pl_level == 0)
		{
			sp_gage_hiritu = 0.15f;
		}
		else if (score.pl_level == 1)
		{
			sp_gage_hiritu = 0.16f;
		}
		else if (score.pl_level == 2)
		{
			sp_gage_hiritu = 0.23f;
		}
		else if (score.pl_level == 3)
		{
			sp_gage_hiritu = 0.26f;
		}
		sp_gage = 0;
		sliderCtrl.sliderValue = sp_gage;
		// The label shows the gauge as a whole percentage: 0.45 becomes "45".
		float sp_g = sp_gage * 100;
		sp_ui.sp_label.text = sp_g.ToString("f0");
	}

	/// <summary>
	/// Runs 0.7 s after a return to stop sideways movement and turn the model back toward the
	/// player.
	/// </summary>
	void move_right_on()
	{
		localmove.move_right = 0;
		kougeki_rot = false;
	}

	/// <summary>
	/// Spawns a copy of the given prefab; se_i holds only the latest copy.
	/// </summary>
	void sp_s(GameObject se)
	{
		se_i = Instantiate(se);
	}

	public void tuto_hiritu()
	{
		// With a gain of 1, a single return takes the gauge from 0 straight to full.
		sp_gage_hiritu = 1f;
	}

	public void tuto_hiritu2()
	{
		sp_gage_hiritu = 0.15f;
	}

	public void tuto_yaji_f()
	{
	}

	public void tuto_yaji_t()
	{
	}

	//リセット
	public void e_reset()
	{
		// Restores the opponent, gauge, UI and ball to the pre-serve state for a new point.
		pl_anim.Play("fw_k");
		transform.position = old_pos;
		move_mot_on = false;
		localmove.reset();
		sp_gage = 0;
		sliderCtrl.sliderValue = sp_gage;
		float sp_g = sp_gage * 100;
		sp_ui.sp_label.text = sp_g.ToString("f0");
		sp_ui.tamaru.SetActive(false);
		sp_ui.tamaru_d.SetActive(true);
		sp_ui.sp_labelg.SetActive(true);
		tt_main = GameObject.Find("tt_main").GetComponent<tt_main>();
		tt_main.ball_i.transform.position = s_pos.transform.position;
		// Kinematic keeps physics from moving the ball off s_pos until the serve code moves it.
		tt_main.ball_i.GetComponent<Rigidbody>().isKinematic = true;
		tt_main.ball_i.transform.rotation = Quaternion.Euler(0, 0, 0);
		tt_main.ene_sp_on = false;
		sarve_mot = false;
		aura_eff.SetActive(false);
		uchikaeshi_line = 0;
	}

	/// <summary>
	/// Empties the gauge and hides the full-gauge UI and aura, as after an SP shot.
	/// </summary>
	public void gage0()
	{
		sp_gage = 0;
		sliderCtrl.sliderValue = sp_gage;
		float sp_g = sp_gage * 100;
		sp_ui.sp_label.text = sp_g.ToString("f0");
		sp_ui.tamaru.SetActive(false);
		sp_ui.tamaru_d.SetActive(true);
		sp_ui.sp_labelg.SetActive(true);
		aura_eff.SetActive(false);
	}

	/// <summary>
	/// Serve timeline: sarve2 fires after 1.1 s and toss after 2.0 s; toss then calls uchikaeshi
	/// 1.3 s later, 3.3 s after this call.
	/// </summary>
	public void sarve()
	{
		tt_main = GameObject.Find("tt_main").GetComponent<tt_main>();
		tt_main.hit_ball = 0;
		pl_anim.Play("sarve0_l");
		Invoke("sarve2", 1.1f);
		Invoke("toss", 2.0f);
	}

	void sarve2()
	{
		pl_anim.SetBool("sarve1", true);
		Invoke("false_pl_anim", 0.1f);
	}

	/// <summary>
	/// Clears every animator bool 0.1 s after it is set, so each bool acts as a one-shot trigger.
	/// </summary>
	void false_pl_anim()
	{
		pl_anim.SetBool("sarve1", false);
		pl_anim.SetBool("r_mm1", false);
		pl_anim.SetBool("r_mm2", false);
		pl_anim.SetBool("r_mm3", false);
		pl_anim.SetBool("r_mm4", false);
		pl_anim.SetBool("tkp_r_ms1", false);
		pl_anim.SetBool("l_mb1", false);
		pl_anim.SetBool("l_mb2", false);
		pl_anim.SetBool("l_mb3", false);
		pl_anim.SetBool("l_mb4", false);
		pl_anim.SetBool("reset", false);
		pl_anim.SetBool("miss", false);
	}

	/// <summary>
	/// sarve_mot must be true before the delayed uchikaeshi runs, so that it takes the serve
	/// branch.
	/// </summary>
	void toss()
	{
		tt_main.toss();
		tt_main.all_rock = false;
		tt_main.serve_k = 3;
		sarve_mot = true;
		pl_anim.Play("sarve3_l");
		Invoke("uchikaeshi", 1.3f);
	}

	/// <summary>
	/// Returns the last object found with the tag, or null when none exists.
	/// </summary>
	GameObject serchTag(string tagName)
	{
		GameObject target = null;
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag(tagName))
		{
			target = obj;
		}
		return target;
	}

	void idou_on()
	{
		move_on = 1;
	}

	/// <summary>
	/// Sets the sideways move code, then plays s_st when the two positions differ by more than 0.5,
	/// otherwise b_st.
	/// </summary>
	void mot_hikaku(float tar, float plp, int bangou, string s_st, string b_st)
	{
		localmove.move_right = bangou;
		kyori_hikaku = kyori(plp, tar);
		if (kyori_hikaku == true)
		{
			pl_anim.Play(s_st);
		}
		else
		{
			pl_anim.Play(b_st);
		}
	}

	void mot_hikaku_r(float tar, float plp, string s_st, string b_st)
	{
		kyori_hikaku = kyori(plp, tar);
		if (kyori_hikaku == true)
		{
			pl_anim.Play(s_st);
		}
		else
		{
			pl_anim.Play(b_st);
		}
	}

	/// <summary>
	/// Uses the absolute difference, so argument order does not matter: 1.2 and 0.4 differ by 0.8,
	/// giving true; 1.0 and 0.7 give false.
	/// </summary>
	bool kyori(float tar, float plp)
	{
		float kyori = plp - tar;
		if (kyori < 0)
		{
			kyori = kyori * (-1);
		}

		if (kyori > 0.5f)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Projects the anchor through the main camera into viewport space, then back out through
		// the UI camera, so the gauge follows the opponent on screen.
		ene_sp_pos = MainCamera.WorldToViewportPoint(ene_sp_p.transform.position);
		labelPos = UICamera.ViewportToWorldPoint(ene_sp_pos);
		labelPos.z = 0;
		ene_sp_i.transform.position = labelPos;
		if (kougeki_rot == false)
		{
			newRotation = Quaternion.LookRotation(target.transform.position - pol_model.transform.position).eulerAngles;
		}
		else
		{
			newRotation = Quaternion.LookRotation(tt_main.hit_pos_c.transform.position - pol_model.transform.position).eulerAngles;
		}
		// Eases a fraction of the way toward the target yaw each frame, scaled by Time.deltaTime *
		// 10, rather than snapping.
		pol_model.transform.rotation = Quaternion.Slerp(pol_model.transform.transform.rotation, Quaternion.Euler(pol_model.transform.rotation.x, newRotation.y, pol_model.transform.rotation.z), Time.deltaTime * 10f);
		// Everything below runs only while tt_main.ene_ply_idou is 2; uchikaeshi sets it to 1,
		// stopping movement until it becomes 2 again.
		if (tt_main.ene_ply_idou == 2)
		{
			if (move_on == 1)
			{

				// A return kind outside 0 to 4 leaves z_pos at its previous value.
				if (tt_main.henkyu_syurui_e == 1 || tt_main.henkyu_syurui_e == 0)
				{
					z_pos = tt_main.ez_pos1;
				}
				else if (tt_main.henkyu_syurui_e == 2)
				{
					z_pos = tt_main.ez_pos2;
				}
				else if (tt_main.henkyu_syurui_e == 3)
				{
					z_pos = tt_main.ez_pos3;
				}
				else if (tt_main.henkyu_syurui_e == 4)
				{
					z_pos = tt_main.ez_pos4;
				}

				move_on = 2;

			}

			// Starts the 0.2 s delay before idou_on sets move_on to 1.
			if (bp_kankei == 0)
			{
				bp_kankei = 1;
				Invoke("idou_on", 0.2f);
			}

			// When ball_i is null, boll_kyori keeps its last value.
			if (tt_main.ball_i != null)
			{
				boll_kyori = Vector3.Distance(tt_main.ball_i.transform.position, atk_pos.transform.position);
			}
			float e_move_position = tt_main.en_move_pos.x;
			float my_position = transform.position.x;


			//相手側の左右移動モーション処理
			if (move_on == 2)
			{
				// Opponent is to the right of its move target; when the two x values are equal,
				// neither branch runs and no step animation plays.
				if (my_position > e_move_position)
				{
					if (move_mot_on == false)
					{
						move_mot_on = true;
						// Integer Random.Range excludes the upper bound, giving 1 to 99.
						f_or_b = Random.Range(1, 100);

						if (old_henkyu_syurui == 1)
						{
							if (tt_main.henkyu_syurui_e == 0 || tt_main.henkyu_syurui_e == 1)
							{
								if (f_or_b < f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 4, "step_l2b", "step_sss_b");
									back_on = true;
								}
								else if (f_or_b >= f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 2, "step_l2n", "step_sss");
								}
							}
							else
							{
								if (f_or_b < f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 4, "step_l4b", "step_sss_b");
									back_on = true;
								}
								else if (f_or_b >= f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 2, "step_l4n", "step_sss");
								}
							}
						}
						else if (old_henkyu_syurui == 2)
						{
							if (tt_main.henkyu_syurui_e == 0 || tt_main.henkyu_syurui_e == 1)
							{
								if (f_or_b < f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 4, "step_l32b", "step_sss_b");
									back_on = true;
								}
								else if (f_or_b >= f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 2, "step_l32n", "step_sss");
								}
							}
							else if (tt_main.henkyu_syurui_e == 2)
							{
								if (f_or_b < f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 4, "step_l2b", "step_sss_b");
									back_on = true;
								}
								else if (f_or_b >= f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 2, "step_l2n", "step_sss");
								}
							}
							else if (tt_main.henkyu_syurui_e == 3 || tt_main.henkyu_syurui_e == 4)
							{
								if (f_or_b < f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 4, "step_l4b", "step_sss_b");
									back_on = true;
								}
								else if (f_or_b >= f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 2, "step_l4n", "step_sss");
								}
							}
						}
						else if (old_henkyu_syurui == 3)
						{
							if (tt_main.henkyu_syurui_e == 0 || tt_main.henkyu_syurui_e == 1 || tt_main.henkyu_syurui_e == 2)
							{
								if (f_or_b < f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 4, "step_l3b", "step_sss_b");
									back_on = true;
								}
								else if (f_or_b >= f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 2, "step_l3n", "step_sss");
								}
							}
							else if (tt_main.henkyu_syurui_e == 3)
							{
								if (f_or_b < f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 4, "step_l2b", "step_sss_b");
									back_on = true;
								}
								else if (f_or_b >= f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 2, "step_l2n", "step_sss");
								}
							}
							else if (tt_main.henkyu_syurui_e == 4)
							{
								if (f_or_b < f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 4, "step_l4b", "step_sss_b");
									back_on = true;
								}
								else if (f_or_b >= f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 2, "step_l4n", "step_sss");
								}
							}
						}
						else if (old_henkyu_syurui == 4)
						{
							if (tt_main.henkyu_syurui_e == 0 || tt_main.henkyu_syurui_e == 1 || tt_main.henkyu_syurui_e == 2 || tt_main.henkyu_syurui_e == 3)
							{
								if (f_or_b < f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 4, "step_l3b", "step_sss_b");
									back_on = true;
								}
								else if (f_or_b >= f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 2, "step_l3n", "step_sss");
								}
							}
							else if (tt_main.henkyu_syurui_e == 4)
							{
								if (f_or_b < f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 4, "step_l2b", "step_sss_b");
									back_on = true;
								}
								else if (f_or_b >= f_or_b_hiritu)
								{
									mot_hikaku(my_position, e_move_position, 2, "step_l2n", "step_sss");
								}
							}
						}
					}
				}
				else if (my_position < e_move_position)
				{
					// Moving the other way never sets back_on, so the return that follows plays an
					// r_mm or tkp_r_ms1 swing.
					if (move_mot_on == false)
					{
						move_mot_on = true;
						// Target x below 0 with return kind 0 or 1 gives move code 6, below 0
						// otherwise gives 2, and 0 or more gives 3.
						if (tt_main.hit_pos_c.transform.position.x < 0)
						{
							if (tt_main.henkyu_syurui_e == 0 || tt_main.henkyu_syurui_e == 1)
							{
								localmove.move_right = 6;
							}
							else
							{
								localmove.move_right = 2;
							}
						}
						else
						{
							localmove.move_right = 3;
						}

						if (old_henkyu_syurui == 1)
						{
							if (tt_main.henkyu_syurui_e == 0 || tt_main.henkyu_syurui_e == 1)
							{
								mot_hikaku_r(my_position, e_move_position, "step_r2n", "step_sss");
							}
							else
							{
								mot_hikaku_r(my_position, e_move_position, "step_r4n", "step_sss");
							}
						}
						else if (old_henkyu_syurui == 2)
						{
							if (tt_main.henkyu_syurui_e == 0 || tt_main.henkyu_syurui_e == 1)
							{
								mot_hikaku_r(my_position, e_move_position, "step_r32n", "step_sss");
							}
							else if (tt_main.henkyu_syurui_e == 2)
							{
								mot_hikaku_r(my_position, e_move_position, "step_r2n", "step_sss");
							}
							else
							{
								mot_hikaku_r(my_position, e_move_position, "step_r4n", "step_sss");
							}
						}
						else if (old_henkyu_syurui == 3)
						{
							if (tt_main.henkyu_syurui_e == 0 || tt_main.henkyu_syurui_e == 1)
							{
								mot_hikaku_r(my_position, e_move_position, "step_r32n", "step_sss");
							}
							else if (tt_main.henkyu_syurui_e == 2)
							{
								mot_hikaku_r(my_position, e_move_position, "step_r3n", "step_sss");
							}
							else if (tt_main.henkyu_syurui_e == 3)
							{
								mot_hikaku_r(my_position, e_move_position, "step_r2n", "step_sss");
							}
							else
							{
								mot_hikaku_r(my_position, e_move_position, "step_r4n", "step_sss");
							}
						}
						else if (old_henkyu_syurui == 4)
						{
							if (tt_main.henkyu_syurui_e == 0 || tt_main.henkyu_syurui_e == 1)
							{
								mot_hikaku_r(my_position, e_move_position, "step_r32n", "step_sss");
							}
							else if (tt_main.henkyu_syurui_e == 2)
							{
								mot_hikaku_r(my_position, e_move_position, "step_r3n", "step_sss");
							}
							else if (tt_main.henkyu_syurui_e == 3)
							{
								mot_hikaku_r(my_position, e_move_position, "step_r3n", "step_sss");
							}
							else
							{
								mot_hikaku_r(my_position, e_move_position, "step_r2n", "step_sss");
							}
						}
					}
				}

				// Moves only while x stays strictly inside -3.5 to 3.5; once outside, this code
				// moves it no further.
				if (transform.position.x > -3.5f)
				{
					if (transform.position.x < 3.5f)
					{
						// Heads for the target x and the chosen z_pos at up to 6 units per second,
						// keeping the current height.
						transform.position = Vector3.MoveTowards(transform.position, new Vector3(tt_main.en_move_pos.x, transform.position.y, z_pos), Time.deltaTime * 6);
					}
				}
			}

			//返球モーション
			if (boll_kyori <= 1.5f)
			{
				// The uchikaeshi_f flag allows one return per approach; uchikaeshi clears it again
				// 0.5 s later through idiou_off.
				if (tt_main.uchikaeshi_f == false)
				{
					if (tt_main.ball_e_state == 1)
					{
						tt_main.uchikaeshi_f = true;
						uchikaeshi();
					}
				}
			}
		}
	}

	//SPゲージ初期スタート
	void spgage_t()
	{
		ene_sp_i.SetActive(true);
	}

	void idiou_off()
	{
		tt_main.uchikaeshi_f = false;
	}

	public void false_atk()
	{
		pl_anim.SetBool("miss", true);
		Invoke("false_pl_anim", 0.1f);
	}

	void eff_h(GameObject hit_eff, GameObject eff_pos)
	{
		hit_eff_i = Instantiate(hit_eff);
		hit_eff_i.transform.position = eff_pos.transform.position;
	}

	public void wen1()
	{
		pl_anim.Play("wen01");
	}


	/// <summary>
	/// Kinds 1 and 2 give hit_eff1, 5 gives hit_eff3, and any other value gives hit_eff2; callers
	/// pass 5 for SP shots.
	/// </summary>
	GameObject eff_syurui(int syurui)
	{
		GameObject model;
		if (syurui == 1 || syurui == 2)
		{
			model = hit_eff1;
		}
		else if (syurui == 5)
		{
			model = hit_eff3;
		}
		else
		{
			model = hit_eff2;
		}

		return model;
	}

	//ここから返球メソッド
	public void uchikaeshi()
	{
		Invoke("idiou_off", 0.5f);
		// Rally pick of 1 to 6; the serve branch below replaces it with 1 or 2.
		pos_no = Random.Range(1, ran);

		// A kind of 0 keeps the previous value, so old_henkyu_syurui stays in 1 to 4.
		if (tt_main.henkyu_syurui_e != 0)
		{
			old_henkyu_syurui = tt_main.henkyu_syurui_e;
		}

		//SPゲージの上昇
		if (sp_gage == 1f)
		{
			// Exact equality works because the gain step below clamps the gauge to exactly 1f; a
			// full gauge arms the SP shot instead of gaining.
			tt_main.ene_sp_on = true;
		}
		else
		{
			if (tt_main.sp_kou == false)
			{
				tt_main.ball_eff_n();
				// At level 0 (0.15 per return), six returns reach 0.9 and the seventh reaches
				// 1.05, which is clamped to 1 and shown as "100".
				sp_gage = sp_gage + sp_gage_hiritu;
				sliderCtrl.sliderValue = sp_gage;
				if (sp_gage >= 1f)
				{
					sp_s(sp_ui_se);
					sp_gage = 1f;
					aura_eff.SetActive(true);
					sp_ui.tamaru.SetActive(true);
					sp_ui.tamaru_d.SetActive(false);
					sp_ui.sp_labelg.SetActive(false);
				}
				float sp_g = sp_gage * 100;
				sp_ui.sp_label.text = sp_g.ToString("f0");
			}
		}

		//フェイク後のロジック
		uchikaeshi_line = uchikaeshi_line + 1;

		// The counter still rises on serves; values above 8 match no branch and leave line_name
		// and pl_zpos as they were until e_reset zeroes it.
		if (sarve_mot == false)
		{
			if (uchikaeshi_line == 1)
			{
				line_name = "pos1";
				pl_zpos = tt_main.pz_pos1;
			}
			else if (uchikaeshi_line == 2)
			{
				line_name = "pos2";
				pl_zpos = tt_main.pz_pos2;
			}
			else if (uchikaeshi_line == 3)
			{
				line_name = "pos3";
				pl_zpos = tt_main.pz_pos3;
			}
			else if (uchikaeshi_line == 4)
			{
				line_name = "pos4";
				pl_zpos = tt_main.pz_pos4;
			}
			else if (uchikaeshi_line == 5)
			{
				line_name = "pos4";
				pl_zpos = tt_main.pz_pos4;
			}
			else if (uchikaeshi_line == 6)
			{
				line_name = "pos3";
				pl_zpos = tt_main.pz_pos3;
			}
			else if (uchikaeshi_line == 7)
			{
				line_name = "pos2";
				pl_zpos = tt_main.pz_pos2;
			}
			else if (uchikaeshi_line == 8)
			{
				line_name = "pos1";
				pl_zpos = tt_main.pz_pos1;
				uchikaeshi_line = 0;
			}
		}
		else
		{
			// Serves pick 1 or 2 among the objects tagged save_pos, and henkyu_syurui_p becomes 1.
			pos_no = Random.Range(1, 3);
			line_name = "save_pos";
			pl_zpos = tt_main.pz_pos1;
		}


		tt_main.ball_p_state = 0;

		//ここからサーブ用処理
		int serch_p = 0;
		// Takes the pos_no-th object with the tag; if fewer exist, hit_pos_c keeps its previous
		// object.
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag(line_name))
		{
			serch_p = serch_p + 1;

			if (serch_p == pos_no)
			{
				tt_main.hit_pos_c = obj;

				if (obj.transform.tag == "pos1" || obj.transform.tag == "save_pos")
				{
					tt_main.henkyu_syurui_p = 1;
				}
				else if (obj.transform.tag == "pos2")
				{
					tt_main.henkyu_syurui_p = 2;
				}
				else if (obj.transform.tag == "pos3")
				{
					tt_main.henkyu_syurui_p = 3;
				}
				else if (obj.transform.tag == "pos4")
				{
					tt_main.henkyu_syurui_p = 4;
				}
				break;
			}
		}

		// Casts at height 4 from the opponent toward the target, across the table to the player's
		// side.
		Vector3 start = new Vector3(transform.position.x, 4, transform.position.z);
		Vector3 end = new Vector3(tt_main.hit_pos_c.transform.position.x, 4, tt_main.hit_pos_c.transform.position.z);
		Vector3 dir = end - start;

		Ray ray = new Ray(start, dir);
		RaycastHit hit;

		int range = 100;
		// The collider is moved to the chosen line's z and enabled only around this one cast.
		tt_main.col_h1_pl.SetActive(true);
		tt_main.col_h1_pl.transform.position = new Vector3(tt_main.col_h1_pl.transform.position.x, tt_main.col_h1_pl.transform.position.y, pl_zpos);

		// Only a hit on a kabe_p collider updates pl_move_pos; otherwise the player's move point
		// keeps its previous value.
		if (Physics.Raycast(ray, out hit, range))
		{
			if (hit.collider.tag == "kabe_p")
			{
				tt_main.pl_move_pos = hit.point;
			}
		}
		tt_main.col_h1_pl.SetActive(false);




		kougeki_rot = true;

		// Hands play to the other side and resets the movement phase so the next approach starts
		// from move_on 0.
		tt_main.ene_ply_idou = 1;
		move_on = 0;
		bp_kankei = 0;
		tt_main.rary_on();

		move_mot_on = false;

		// Integer range 0 to 99 splits into swing buckets 0-24, 25-50, 51-75 and 76-99, since 50
		// and 75 are caught by the earlier branches.
		atk_ran = Random.Range(0, 100);
		// Not cancelled by e_reset, so it still fires if a reset happens within 0.7 s.
		Invoke("move_right_on", 0.7f);


		// Serve effect at eff_pos4 uses pos_no (1 or 2), which gives hit_eff1 unless the SP shot
		// is armed.
		if (sarve_mot == true)
		{
			if (tt_main.sp_kou == false)
			{
				if (tt_main.ene_sp_on == false)
				{
					eff_model = eff_syurui(pos_no);
					eff_h(eff_model, eff_pos4);
				}
				else
				{
					eff_model = eff_syurui(5);
					eff_h(eff_model, eff_pos4);
				}
			}
			pl_anim.Play("sarve4_l");
		}
		else
		{
			// Return kind 1 ignores atk_ran: back_on plays l_mb4, otherwise tkp_r_ms1.
			if (tt_main.henkyu_syurui_e == 1)
			{
				if (back_on == true)
				{
					if (tt_main.sp_kou == false)
					{
						if (tt_main.ene_sp_on == false)
						{
							eff_model = eff_syurui(tt_main.henkyu_syurui_e);
							eff_h(eff_model, eff_pos3);
						}
						else
						{
							eff_model = eff_syurui(5);
							eff_h(eff_model, eff_pos3);
						}
					}
					pl_anim.SetBool("l_mb4", true);
				}
				else
				{
					pl_anim.SetBool("tkp_r_ms1", true);
					if (tt_main.sp_kou == false)
					{
						if (tt_main.ene_sp_on == false)
						{
							eff_model = eff_syurui(tt_main.henkyu_syurui_e);
							eff_h(eff_model, eff_pos2);
						}
						else
						{
							eff_model = eff_syurui(5);
							eff_h(eff_model, eff_pos2);
						}
					}
				}
				Invoke("false_pl_anim", 0.1f);

			}
			else if (atk_ran >= 0 && atk_ran < 25)
			{
				if (back_on == true)
				{
					if (tt_main.sp_kou == false)
					{
						if (tt_main.ene_sp_on == false)
						{
							eff_model = eff_syurui(tt_main.henkyu_syurui_e);
							eff_h(eff_model, eff_pos3);
						}
						else
						{
							eff_model = eff_syurui(5);
							eff_h(eff_model, eff_pos3);
						}
					}
					pl_anim.SetBool("l_mb1", true);
				}
				else
				{
					if (tt_main.sp_kou == false)
					{
						if (tt_main.ene_sp_on == false)
						{
							eff_model = eff_syurui(tt_main.henkyu_syurui_e);
							eff_h(eff_model, eff_pos2);
						}
						else
						{
							eff_model = eff_syurui(5);
							eff_h(eff_model, eff_pos2);
						}
					}
					pl_anim.SetBool("r_mm1", true);
				}
				Invoke("false_pl_anim", 0.1f);
			}
			else if (atk_ran >= 25 && atk_ran <= 50)
			{
				if (back_on == true)
				{
					if (tt_main.sp_kou == false)
					{
						if (tt_main.ene_sp_on == false)
						{
							eff_model = eff_syurui(tt_main.henkyu_syurui_e);
							eff_h(eff_model, eff_pos3);
						}
						else
						{
							eff_model = eff_syurui(5);
							eff_h(eff_model, eff_pos3);
						}
					}
					pl_anim.SetBool("l_mb2", true);
				}
				else
				{
					if (tt_main.sp_kou == false)
					{
						if (tt_main.ene_sp_on == false)
						{
							eff_model = eff_syurui(tt_main.henkyu_syurui_e);
							eff_h(eff_model, eff_pos2);
						}
						else
						{
							eff_model = eff_syurui(5);
							eff_h(eff_model, eff_pos2);
						}
					}
					pl_anim.SetBool("r_mm2", true);
				}
				Invoke("false_pl_anim", 0.1f);
			}
			else if (atk_ran >= 50 && atk_ran <= 75)
			{
				if (back_on == true)
				{
					if (tt_main.sp_kou == false)
					{
						if (tt_main.ene_sp_on == false)
						{
							eff_model = eff_syurui(tt_main.henkyu_syurui_e);
							eff_h(eff_model, eff_pos3);
						}
						else
						{
							eff_model = eff_syurui(5);
							eff_h(eff_model, eff_pos3);
						}
					}
					pl_anim.SetBool("l_mb3", true);
				}
				else
				{
					if (tt_main.sp_kou == false)
					{
						if (tt_main.ene_sp_on == false)
						{
							eff_model = eff_syurui(tt_main.henkyu_syurui_e);
							eff_h(eff_model, eff_pos2);
						}
						else
						{
							eff_model = eff_syurui(5);
							eff_h(eff_model, eff_pos2);
						}
					}
					pl_anim.SetBool("r_mm3", true);
				}
				Invoke("false_pl_anim", 0.1f);
			}
			else if (atk_ran >= 75 && atk_ran <= 100)
			{
				if (back_on == true)
				{
					if (tt_main.sp_kou == false)
					{
						if (tt_main.ene_sp_on == false)
						{
							eff_model = eff_syurui(tt_main.henkyu_syurui_e);
							eff_h(eff_model, eff_pos3);
						}
						else
						{
							eff_model = eff_syurui(5);
							eff_h(eff_model, eff_pos3);
						}
					}
					pl_anim.SetBool("l_mb4", true);
				}
				else
				{
					if (tt_main.sp_kou == false)
					{
						if (tt_main.ene_sp_on == false)
						{
							eff_model = eff_syurui(tt_main.henkyu_syurui_e);
							eff_h(eff_model, eff_pos2);
						}
						else
						{
							eff_model = eff_syurui(5);
							eff_h(eff_model, eff_pos2);
						}
					}
					pl_anim.SetBool("r_mm4", true);
				}
				Invoke("false_pl_anim", 0.1f);
			}
		}

		// Cleared after every return so the next movement phase chooses its step again.
		back_on = false;

		// Rally power factors by level: 0 gives 0.8 or 0.9, 1 gives 0.85 or 0.95, 2 gives 1.08, 3
		// gives 1.10; serves use 0.95. A level outside 0 to 3 leaves pow unchanged.
		if (sarve_mot == false)
		{
			if (score.pl_level == 0)
			{
				int r = Random.Range(0, 20);
				float hiritu = 1f;
				// r is 0 to 19, so each factor has a 10-in-20 chance.
				if (r >= 0 && r < 10)
				{
					hiritu = 0.8f;
				}
				else if (r >= 10 && r <= 20)
				{
					hiritu = 0.9f;
				}

				pow = tt_main.power_b(hiritu, transform.position.z, 1);
			}
			else if (score.pl_level == 1)
			{
				int r = Random.Range(0, 20);
				float hiritu = 1f;
				if (r >= 0 && r < 10)
				{
					hiritu = 0.85f;
				}
				else if (r >= 10 && r <= 20)
				{
					hiritu = 0.95f;
				}

				pow = tt_main.power_b(hiritu, transform.position.z, 1);
			}
			else if (score.pl_level == 2)
			{
				pow = tt_main.power_b(1.08f, transform.position.z, 1);
			}
			else if (score.pl_level == 3)
			{
				pow = tt_main.power_b(1.10f, transform.position.z, 1);
			}
		}
		else
		{
			pow = tt_main.power_b(0.95f, transform.position.z, 1);
		}

		// When sp_kou is false the shot always fires, and an armed SP gauge is emptied first.
		if (tt_main.sp_kou == false)
		{
			if (sarve_mot == false)
			{
				if (tt_main.ene_sp_on == true)
				{
					print("zero");
					gage0();
					sp_s(sp_se);
					sp_s(sp_se2);
					tt_main.ball_eff_s();
				}
				tt_main.Shoot(tt_main.hit_pos_c.transform.position, tt_main.ball_i.transform, pow);
			}
			else
			{
				// Lifts the ball to the serve height at s_pos's z between the two ridi_f calls
				// before shooting.
				tt_main.ridi_f(false);
				tt_main.ball_i.transform.position = new Vector3(tt_main.ball_i.transform.position.x, 2.366f, s_pos.transform.position.z);
				tt_main.ridi_f(true);
				tt_main.Shoot(tt_main.hit_pos_c.transform.position, tt_main.ball_i.transform, pow);
				sarve_mot = false;
			}
		}
		else
		{
			// While sp_kou is true, a shot fires only if the SP gauge is armed, and that shot
			// clears sp_kou; sarve_mot is not cleared on this path.
			if (tt_main.ene_sp_on == true)
			{
				gage0();
				sp_s(sp_se);
				sp_s(sp_se2);
				tt_main.ball_eff_s();
				tt_main.sp_kou = false;
				tt_main.Shoot(tt_main.hit_pos_c.transform.position, tt_main.ball_i.transform, pow);
			}
		}
		tt_main.huri_renzoku = false;
		tt_main.ball_out = true;
	}
}
