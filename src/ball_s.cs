/*
 * Attached to the ball, it turns collisions into rally state on the shared tt_main object and adds
 * a hit_se instance on each table contact. It ends the point by setting finish to 1 or 2 and
 * calling tt_main.finish_f0. The tensu flag makes sure finish_f0 runs at most once for this ball.
 * Some contacts also move score.tutorial on to its next step.
 */
using UnityEngine;


public class ball_s : MonoBehaviour {

	 private tt_main tt_main;
	 public GameObject normal_eff;
	 public GameObject best_eff;
	 public GameObject spcial_eff;
	 bool tensu;
	 public GameObject hit_se;
	 GameObject se_i;

		score score;

	/// <summary>
	/// Both references are looked up by object name, so the scene needs objects named tt_main and
	/// score that carry these components.
	/// </summary>
	void Start () {
		this.tt_main = GameObject.Find("tt_main").GetComponent<tt_main>();

		this.score = GameObject.Find("score").GetComponent<score>();
	}
	
	void Update () {

	}
	
	void hit_s(){
		se_i = Instantiate(hit_se);
	}


	void OnCollisionEnter(Collision collision){
		if(collision.transform.name == "table_p"){
			hit_s();
			// The first table contact of a rally only sets hit_ball to 1 and counts for neither
			// half. Every later bounce raises the counter of the half that was struck.
			if(this.tt_main.hit_ball == 0){
				this.tt_main.hit_ball = 1;
			}
			else{
				this.tt_main.ball_p_state += 1;
				
				// A second bounce on this half ends the point with finish 1, unless net_on is set.
				if(this.tt_main.ball_p_state >= 2 && !this.tt_main.net_on){
					this.tt_main.finish = 1;
					if(!tensu){
						tensu = true;
						this.tt_main.finish_f0();
				    }
				}
			}
		}

		if(collision.transform.name == "table_e"){
			hit_s();
			if(this.tt_main.hit_ball == 0){
				this.tt_main.hit_ball = 1;
			}
			else{
				this.tt_main.ball_e_state += 1;
				
				if(this.score.tutorial == 7){
					this.score.tutorial = 8;
				}

				if(this.tt_main.ball_e_state >=2 && !this.tt_main.net_on){
					this.tt_main.finish = 2;
					if(!tensu){
						tensu = true;
						this.tt_main.finish_f0();
					}
					
				}
			}
		}
		if(collision.transform.tag == "pl" && this.tt_main.finish == 0){
			// Only ball_p_state 0 with ball_out set gives finish 2; every other combination gives
			// 1. For example, ball_p_state 1 gives 1 whatever ball_out is.
			if((this.tt_main.ball_p_state == 0 && !this.tt_main.ball_out) || (this.tt_main.ball_p_state > 0 && this.tt_main.ball_out) || (this.tt_main.ball_p_state > 0 && !this.tt_main.ball_out)){
				this.tt_main.finish = 1;
				if(!tensu){
					tensu = true;
					this.tt_main.finish_f0();
				}
			}
			else if(this.tt_main.ball_p_state == 0 && this.tt_main.ball_out){
				this.tt_main.finish = 2;
				
				if(this.score.tutorial == 9){
					this.score.tutorial = 10;
				}
				if(!tensu){
					tensu = true;
					this.tt_main.finish_f0();
			    }
			}
		}

		if(collision.transform.tag == "ene" && this.tt_main.finish == 0){

			// Mirrors the pl case with ball_out reversed: only ball_e_state 0 without ball_out
			// gives finish 1, and every other combination gives 2.
			if((this.tt_main.ball_e_state == 0 && this.tt_main.ball_out) || (this.tt_main.ball_e_state > 0 && !this.tt_main.ball_out) || (this.tt_main.ball_e_state > 0 && this.tt_main.ball_out)){
				this.tt_main.finish = 2;

				if(this.score.tutorial == 9){
					this.score.tutorial = 10;
				}
				if(!tensu){
					tensu = true;
					this.tt_main.finish_f0();
			    }
			}
			else if(this.tt_main.ball_e_state == 0 && !this.tt_main.ball_out){
				this.tt_main.finish = 1;
				if(!tensu){
					tensu = true;
					this.tt_main.finish_f0();
				}
			}
		}

		//net settings
		if(collision.transform.name == "net"){
		   this.tt_main.net();
		}

	}

	void OnCollisionStay(Collision collision){
		// While net_on is set, any lasting contact after a half has a bounce ends the point. The
		// player half is checked first, and stay keeps this to one time.
		if(this.tt_main.net_on){
			if(!tensu){

				if(this.tt_main.ball_p_state >= 1  && !this.tt_main.stay){
						tensu = true;
						this.tt_main.stay = true;
						this.tt_main.finish = 1;
						this.tt_main.finish_f0();
					}
				else if(this.tt_main.ball_e_state >= 1 && !this.tt_main.stay){
						tensu = true;
						this.tt_main.stay = true;
						this.tt_main.finish = 2;
						this.tt_main.finish_f0();
					}
			}
		}
    }
}
