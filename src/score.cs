/*
 * Holds the game's shared state in a singleton that persists across scenes: rank, win and loss
 * counts, reward flags, difficulty and UI locks. Other scripts read and write it through
 * GameObject.Find("score"). Awake loads saved values from PlayerPrefs, or on first launch (ones ==
 * 0) writes defaults and starts the rank at p_total_lank_e1. Start sets the win thresholds and
 * match length and starts the AppLovin ad SDK, whose events arrive in onAppLovinEventReceived.
 * Pausing schedules two local notifications in Japanese or English, and resuming cancels them.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;

public class score : SingletonMonoBehaviour<score> {

	public int score_point;
	public bool koukoku;

	public bool main_syouhai;

	public int e_tensu;
	public int p_tensu;
	
	/// <summary>
	/// Lower is better: a new player starts at p_total_lank_e1 and wins move the rank down toward
	/// 1.
	/// </summary>
	public int p_total_lank;
	public int e_total_lank;
	
	/// <summary>
	/// Each band runs from the *2 value up to the *1 value: easy 120–150, normal 60–119, hard
	/// 10–59, very hard 1–9. push_ui and result use them to choose the level and to clamp the rank.
	/// </summary>
	public int p_total_lank_e1 = 150;
	
	public int p_total_lank_e2 = 120;
	
	public int p_total_lank_n1 = 119;
	
	public int p_total_lank_n2 = 60;
	
	public int p_total_lank_h1 = 59;
	
	public int p_total_lank_h2 = 10;
	
	public int p_total_lank_vh1 = 9;
	
	public int p_total_lank_vh2 = 1;
	
	public int pl_level;
	
	/// <summary>
	/// 0 means nothing has been saved yet; set to 1 on first launch.
	/// </summary>
	public int ones;
	
	public bool katimake;

    /// <summary>
    /// result sets these to 1 when unlocked; syatu01 starts at 2 on first launch.
    /// </summary>
    public int syatu01;
    public int syatu02;
    public int syatu03;
    public int syatu04;
    public int syatu05;
    public int syatu06;
    public int syatu07;
    public int syatu08;
    public int syatu09;
    public int syatu10;

	public int syouri;
	public int hai;

    /// <summary>
    /// Win counts that unlock rewards; set in Start and not saved.
    /// </summary>
    public int kaijyo2;
    public int kaijyo3;
    public int kaijyo4;
    public int kaijyo5;
    public int kaijyo6;
    public int kaijyo7;
    public int kaijyo8;
    public int kaijyo9;
    public int kaijyo10;

    /// <summary>
    /// Stepped among 3, 5 and 11 by push_ui; Start sets 5 on each launch.
    /// </summary>
    public int max_tensu;

    public int sound_sw;

    /// <summary>
    /// Shared input lock: push_ui sets it while a transition runs and clears it later.
    /// </summary>
    public bool b_rock;

    public bool tap_action;

    public bool lovin;

    public int tutorial;

    public int sound;

    public int applovin_kaisu;
	
	bool inter;

    public bool tittle_rock_h;
    public bool tittle_rock_vh;

    private string met_j = "超絶ラリー卓球";
    private string me_j = "スーパーラリーを体感しよう";
    private string me_j2 = "世界ランクトップを目指そう";
    private string met_e = "Super Rally Table Tennis";
    private string me_e = "Let's experience the Super Rally";
    private string me_e2 = "Let's aim at the world rank top";

	NotificationExample NotificationExample;

    bool gengo;
	
	// Use this for initialization
	
	void Awake () {
		
		// Called with the component, which keeps its GameObject across scene loads.
		DontDestroyOnLoad(this);
		
		ones = PlayerPrefs.GetInt ("ones");

        // The NotificationExample component must sit on this GameObject. Any notifications still
        // pending are cancelled at launch.
        NotificationExample = GetComponent<NotificationExample>();

        NotificationExample.CancelAll();

        if(ones == 0){
			
			ones = 1;
			
			PlayerPrefs.SetInt ("ones",1);
			
			// First launch writes every default to PlayerPrefs so later launches load the same
			// values.
			PlayerPrefs.SetInt ("p_total_lank",p_total_lank_e1);
			
			p_total_lank = p_total_lank_e1;

            syatu01 = 2;

			syatu02 = 0;
			syatu03 = 0;
			syatu04 = 0;
			syatu05 = 0;
			syatu06 = 0;
			syatu07 = 0;
			syatu08 = 0;
			syatu09 = 0;
			syatu10 = 0;

			syouri = 0;
			PlayerPrefs.SetInt ("syouri",0);

			hai = 0;

            sound_sw = 0;
			
			PlayerPrefs.SetInt ("hai",0);
			
			PlayerPrefs.SetInt ("syatu01",2);
			
			PlayerPrefs.SetInt ("syatu02",0);
			PlayerPrefs.SetInt ("syatu03",0);
			PlayerPrefs.SetInt ("syatu04",0);
			PlayerPrefs.SetInt ("syatu05",0);
			PlayerPrefs.SetInt ("syatu06",0);
			PlayerPrefs.SetInt ("syatu07",0);
			PlayerPrefs.SetInt ("syatu08",0);
			PlayerPrefs.SetInt ("syatu09",0);
			PlayerPrefs.SetInt ("syatu10",0);

            PlayerPrefs.SetInt("sound_sw",0);
			
		}else{
			
			// PlayerPrefs.GetInt returns 0 for a key that was never written.
			p_total_lank = PlayerPrefs.GetInt ("p_total_lank");

			syatu01 = PlayerPrefs.GetInt ("syatu01");
			
			syatu02 = PlayerPrefs.GetInt("syatu02");
			syatu03 = PlayerPrefs.GetInt("syatu03");
			syatu04 = PlayerPrefs.GetInt("syatu04");
			syatu05 = PlayerPrefs.GetInt("syatu05");
			syatu06 = PlayerPrefs.GetInt("syatu06");
			syatu07 = PlayerPrefs.GetInt("syatu07");
			syatu08 = PlayerPrefs.GetInt("syatu08");
			syatu09 = PlayerPrefs.GetInt("syatu09");
			syatu10 = PlayerPrefs.GetInt("syatu10");
			
			syouri = PlayerPrefs.GetInt ("syouri");
			hai = PlayerPrefs.GetInt ("hai");

            sound_sw = PlayerPrefs.GetInt("sound_sw");
			
		}
	}
	
	void Start () {

        kaijyo2 = 1;
        kaijyo3 = 10;
        kaijyo4 = 20;
        kaijyo5 = 30;
        kaijyo6 = 40;
        kaijyo7 = 50;
        kaijyo8 = 60;
        kaijyo9 = 70;
        kaijyo10 = 80;

        max_tensu = 5;
	
        // Registers this object by name as the receiver of ad events, which arrive in
        // onAppLovinEventReceived.
        AppLovin.InitializeSdk ();
        AppLovin.PreloadInterstitial();
		AppLovin.LoadRewardedInterstitial();
		AppLovin.SetUnityAdListener ("score");
	
	}
	/// <summary>
	/// Only two events cause work: after a rewarded or interstitial ad is hidden, the next one is
	/// loaded so it is ready to show.
	/// </summary>
	void onAppLovinEventReceived (string ev) {
        if (ev.Contains ("REWARDAPPROVEDINFO")) {
            
        }else if(ev.Contains ("LOADEDREWARDED")){
            
        }else if(ev.Contains ("LOADREWARDEDFAILED")){
            
        }else if(ev.Contains ("HIDDENREWARDED")){
            AppLovin.LoadRewardedInterstitial();
        }else if(ev.Contains ("DISPLAYEDINTER")){
			
			if(lovin){
				
			}
        }else if(ev.Contains ("LOADEDINTER")){
            
        }else if(ev.Contains ("LOADINTERFAILED")){
            
        }else if(ev.Contains ("HIDDENINTER")){
			
            AppLovin.PreloadInterstitial();
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void inter_f(){
		
		inter = false;
	}

    /// <summary>
    /// gengo is true for any system language other than Japanese.
    /// </summary>
    void loca() {

        if("Japanese" != Application.systemLanguage.ToString ()){
			
			gengo = true;
			
			
		}else{
			
			gengo = false;	
		}
        
    }

    /// <summary>
    /// Going into the background schedules both notifications with text in the current language;
    /// coming back cancels them.
    /// </summary>
    void OnApplicationPause (bool pauseStatus) {
        if (pauseStatus) {
			
            loca();
            if(gengo){

                NotificationExample.tit = met_e;
                NotificationExample.bun = me_e;
                NotificationExample.bun2 = me_e2;
            }else{
                NotificationExample.tit = met_j;
                NotificationExample.bun = me_j;
                NotificationExample.bun2 = me_j2;
            }

            NotificationExample.ScheduleCustom();
            NotificationExample.ScheduleCustom2();
		} else {
			
			NotificationExample = GetComponent<NotificationExample>();
			
			NotificationExample.CancelAll();
		}
	}
}
