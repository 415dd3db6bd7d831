/*
 * Builds the result screen in Start from the shared score object and shows both players' points.
 * On a win (katimake false) it counts and saves the win, unlocks a reward when the new total hits
 * a kaijyo threshold, and moves the saved rank toward 1. On a loss it counts and saves the loss.
 * After a delay it shows either the prize panel (kosu_f) or the next and all buttons (bo). push_ui
 * dismisses the prize panel by calling kosu_kesu, which then also runs bo.
 */
using UnityEngine;

public class result : MonoBehaviour {

	score score;

	public UILabel psc;
	public UILabel esc;
	public UILabel rank_old_l;
	public UILabel rank;
	public UILabel syou_j;
	public UILabel hai_j;
	public UILabel syou_e;
	public UILabel hai_e;
	public GameObject next;
	public GameObject all;

	public GameObject rank_anim;
	
	public GameObject won;
	public GameObject lose;

    public GameObject kosu;
    public GameObject rank_old;

    public GameObject rank_m;

    public bool prize = false;

    public GameObject se;
	public GameObject se2;
	GameObject se_i;

	int old_rank;

	// Use this for initialization
	void Start () {
		
		score = GameObject.Find("score").GetComponent<score>();
		
		psc.text = score.p_tensu.ToString();
		esc.text = score.e_tensu.ToString();
		
		if(!score.katimake){
			
			// The old rank is shown before any change, so both old and new appear.
			old_rank = score.p_total_lank;
			
			rank_old_l.text = old_rank.ToString();
			
			// The win is counted and saved at once, before thresholds are checked.
			score.syouri = score.syouri + 1;
			
			PlayerPrefs.SetInt ("syouri",score.syouri);

            // Thresholds come from score.Start (1, 10, 20 … 80), and at most one can match per
            // win. For example, the 10th win sets syatu03 to 1 and saves it.
            if (score.syouri == score.kaijyo2)
            {
                score.syatu02 = 1;
                PlayerPrefs.SetInt("syatu02", 1);
                prize = true;

            }else if(score.syouri == score.kaijyo3){
					
					score.syatu03 = 1;
					PlayerPrefs.SetInt ("syatu03",1);
                    prize = true;
					
			}else if(score.syouri == score.kaijyo4){
					
					score.syatu04 = 1;
					PlayerPrefs.SetInt ("syatu04",1);
                    prize = true;
					
			}else if(score.syouri == score.kaijyo5){
					
					score.syatu05 = 1;
					PlayerPrefs.SetInt ("syatu05",1);
                    prize = true;
					
			}else if(score.syouri == score.kaijyo6){
					
					score.syatu06 = 1;
					PlayerPrefs.SetInt ("syatu06",1);
                    prize = true;
					
			}else if(score.syouri == score.kaijyo7){
					
					score.syatu07 = 1;
					PlayerPrefs.SetInt ("syatu07",1);
                    prize = true;
					
			}else if(score.syouri == score.kaijyo8){
					
					score.syatu08 = 1;
					PlayerPrefs.SetInt ("syatu08",1);
                    prize = true;
					
			}else if(score.syouri == score.kaijyo9){
					
					score.syatu09 = 1;
					PlayerPrefs.SetInt ("syatu09",1);
                    prize = true;
					
			}else if(score.syouri == score.kaijyo10){
					
					score.syatu10 = 1;
					PlayerPrefs.SetInt ("syatu10",1);
                    prize = true;
					
			}


			
			// At rank 1 nothing moves. Otherwise a rank above the top of the chosen level's band
			// jumps straight to that top, so at level 1 a rank of 140 becomes 119. Easy has no
			// jump and falls through to the e_total_lank test, where the rank drops by one. If no
			// case applies, the rank animation is turned off.
			if(score.p_total_lank != 1){
				
				if(score.pl_level == 1 && score.p_total_lank > score.p_total_lank_n1){
			
			    	score.p_total_lank = score.p_total_lank_n1;
			
		    	}else if(score.pl_level == 2 && score.p_total_lank > score.p_total_lank_h1){
			
			    	score.p_total_lank = score.p_total_lank_h1;
			
		    	}else if(score.pl_level == 3 && score.p_total_lank > score.p_total_lank_vh1){
			
			    	score.p_total_lank = score.p_total_lank_vh1;

		    	}else if(score.p_total_lank > score.e_total_lank){
			
			    	score.p_total_lank = score.p_total_lank - 1;
			
		    	}else{
					
					  rank_anim.GetComponent<Animator>().enabled = false;
					
				}
			
			   rank.text = score.p_total_lank.ToString();
			
		    	PlayerPrefs.SetInt ("p_total_lank",score.p_total_lank);
                
				// The rank sound plays at 1.2 s, and the prize panel or buttons appear at 2.5 s.
				Invoke ("open_s",1.2f);

                if(prize){

                    Invoke("kosu_f", 2.5f );

                }else{

				    Invoke ("bo",2.5f);
                }
            }else{
				
				// Rank stays at 1, so the animation is skipped and the follow-up comes after only
				// one second.
				score.p_total_lank = 1;
				
				rank.text = score.p_total_lank.ToString();
				
				PlayerPrefs.SetInt ("p_total_lank",score.p_total_lank);
				
				rank_anim.GetComponent<Animator>().enabled = false;
				
				if(prize){

                    Invoke("kosu_f", 1.0f );

                }else{

				    Invoke ("bo",1.0f);
                }
			}
			
		}else{
            // A loss only counts and saves hai; the rank and rewards are untouched.
            score.hai = score.hai + 1;
			
			PlayerPrefs.SetInt ("hai",score.hai);
			
			rank_anim.GetComponent<Animator>().enabled = false;
			
		    Invoke ("bo",1.0f);
			
			rank_old.SetActive(false);
			
			rank.text = score.p_total_lank.ToString();
			
		}
		
		syou_j.text = score.syouri.ToString();
		hai_j.text = score.hai.ToString();
		syou_e.text = score.syouri.ToString();
		hai_e.text = score.hai.ToString();

		
		// Chooses the won or lose banner by the same katimake flag used above.
		if(!score.katimake){
			
			won.SetActive (true);
			
		}else{
			
			lose.SetActive (true);
			
		}
		
	}


    void kosu_f(){

        open_s2();

        kosu.SetActive (true);

    }

    void kosu_f2(){

        kosu.SetActive (false);

    }

    
	void open_s(){
		
		se_i = Instantiate(se);
		
	}
	
	void open_s2(){
		
		se_i = Instantiate(se2);
		
	}

    /// <summary>
    /// Called from push_ui's kosu_ok button; the panel hides and the buttons appear together one
    /// second later.
    /// </summary>
    public void kosu_kesu(){

        Invoke ("kosu_f2",1.0f);

        Invoke ("bo",1.0f);

    }

	void bo(){

        open_s2();
		
		next.SetActive(true);
		
		all.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
