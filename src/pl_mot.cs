/*
 * Runs the player's side of a serve-and-return ball rally: it reads mouse presses as taps and
 * flicks and turns them into serve tosses, serve hits and return swings, while also steering
 * movement, facing and the special gauge. Update runs every frame. It pins the aim pivot, keeps
 * the gauge UI over the player, steps toward the ball while tt_main.ene_ply_idou is 1, sorts the
 * ball into timing bands stored in tt_main.hit_on, then handles input. A flick inside a band calls
 * sarve_meirei or atk, which share radi for aim, ui_hantei for the gauge and teki_pos for the
 * opponent's move target. Most game state lives on tt_main, and short Invoke delays clear animator
 * flags and close input windows.
 */
using UnityEngine.UI;
using UnityEngine;
public class pl_mot : MonoBehaviour
{

    public GameObject serve_col;
    public GameObject serve_fail;
    /// <summary>
    /// Together with serve_pos_best1, serve_pos_best2 and serve_pos2, the y of this object bounds
    /// the serve timing bands tested in Update. The checks assume the heights run from top to
    /// bottom in the order serve_pos1, serve_pos_best1, serve_pos_best2, serve_pos2.
    /// </summary>
    public GameObject serve_pos1;
    public GameObject serve_pos2;

    public GameObject serve_pos_best;
    public GameObject serve_pos_best1;
    public GameObject serve_pos_best2;
    /// <summary>
    /// Follows the ball's x and z during the serve window but keeps its own height.
    /// </summary>
    public GameObject serve_all;
    Vector3 serve_all_pos;

    /// <summary>
    /// Only its z is read: sarve_meirei puts the served ball at this depth.
    /// </summary>
    public GameObject s_pos;
    /// <summary>
    /// Yawed by radi from the flick angle and reset to zero rotation by p_reset; Update forces its
    /// z to -3.7 every frame. It is the origin of both aim raycasts.
    /// </summary>
    public GameObject kaiten_oya;
    /// <summary>
    /// Aim point for returns. Start hands this same object to tt_main.kaiten_child, so when radi
    /// moves it through tt_main it moves this field's object, and atk shoots at its position. Its
    /// starting position is saved for p_reset.
    /// </summary>
    public GameObject kaiten_child;
    public GameObject kaiten_child2;
    /// <summary>
    /// Target passed to tt_main.Shoot by sarve_meirei, so serves aim here rather than at
    /// kaiten_child.
    /// </summary>
    public GameObject kaiten_child3;

    /// <summary>
    /// The z of these four objects splits the incoming ball's path into hit_on bands in Update:
    /// above atk_pos1 is 5, then 1, 2 and 3, and below atk_pos4 is 4. The tests assume z decreases
    /// from atk_pos1 to atk_pos4.
    /// </summary>
    public GameObject atk_pos1;
    public GameObject atk_pos2;
    public GameObject atk_pos3;
    public GameObject atk_pos4;

    float flick_smash_u = 0;
    /// <summary>
    /// flick_smash_d is the flick length in pixels above which radi draws a random kc_position.
    /// </summary>
    float flick_smash_d = 0;
    float flick_smash_t = 0;
    tt_main tt_main; //ボール用スクリプト

    Ray ray;
    RaycastHit hit;

    /// <summary>
    /// Stays open for 0.4 s after a press (ClickOn). Any pointer movement while held clears it
    /// early, so a tap must be released within that time without moving.
    /// </summary>
    bool isClick = false; //クリックフラグ
    /// <summary>
    /// Stays open for 0.8 s after a press (FlickOn); a release after it closes is not handled as a
    /// flick.
    /// </summary>
    bool isFlick = false; //フリックフラグ

    Vector3 touchEndPos; //タッチ終了位置
    Vector3 touchStartPos; //タッチ開始位置

    /// <summary>
    /// Set by radi from the last press and release. radian holds degrees, because it is Atan2 times
    /// Rad2Deg.
    /// </summary>
    float directionX, directionY, radian;

    /// <summary>
    /// Straight-line pixel distance of the last flick, compared against flick_smash_d.
    /// </summary>
    float dis_frick = 0;

    float boll_kyori_e = 0; //ボールの位置から敵までの距離

    Vector3 sarve_pos = new Vector3();
    /// <summary>
    /// Player position captured in Start; p_reset moves the player back here.
    /// </summary>
    Vector3 old_pos;

  

    /// <summary>
    /// Start position of kaiten_child, restored by p_reset after radi has moved it.
    /// </summary>
    Vector3 kaiten_child_pos;

    bool debug = false;

    /// <summary>
    /// Shot power from the last tt_main.power_b call; atk keeps the previous value when hantei is
    /// none of 0 to 3.
    /// </summary>
    float pow = 0;

    /// <summary>
    /// Depth the player walks toward in Update. It is chosen from tt_main.pz_pos1 to pz_pos4 by
    /// henkyu_syurui_p and left unchanged when that value is 0.
    /// </summary>
    float z_pos = 0;

    /// <summary>
    /// Latch that lets the depth choice and the opponent animator flag in Update happen once per
    /// incoming ball; atk, sarve_meirei and p_reset clear it.
    /// </summary>
    bool cam_mot = false;

    Animator com_anim;
    public Animator pl_anim;
    /// <summary>
    /// 0 means idle, 1 means idou_on has fired, 2 means stepping is allowed. Update turns 1 into 2
    /// on its next frame; radi, atk and p_reset set it back to 0.
    /// </summary>
    int move_on = 0;
    /// <summary>
    /// Latch so that Update picks only one step direction and animation per approach.
    /// </summary>
    bool move_mot_on = false;

    /// <summary>
    /// Latch so that idou_on is scheduled once per approach; 0 means it has not been scheduled yet.
    /// </summary>
    int bp_kankei = 0;

    /// <summary>
    /// henkyu_syurui_p of the previous return, saved by radi when nonzero. Update's step table uses
    /// it as the row. Start and p_reset set it to 1.
    /// </summary>
    int old_henkyu_syurui = 1;

    /// <summary>
    /// Roll from 0 to 99 made in atk that picks the swing animation. mot_karaburi reuses the last
    /// roll without drawing a new one, and a full swing forces it to 40.
    /// </summary>
    int atk_ran = 0;

    /// <summary>
    /// f_or_b is drawn from 1 to 99 in Update. Values below f_or_b_hiritu (50) choose the back-step
    /// variants, so 49 of the 99 outcomes set back_on.
    /// </summary>
    int f_or_b = 0;
    int f_or_b_hiritu = 50;


    /// <summary>
    /// Set when a back step is chosen; the next swing then uses the l_mb animations and eff_pos3.
    /// atk clears it after every swing and forces it off for a full swing.
    /// </summary>
    bool back_on = false;

    public localmove localmove;
    public GameObject pol_model;
    /// <summary>
    /// Last object tagged e_model when Start ran. Update turns pol_model toward it except while
    /// kougeki_rot is set.
    /// </summary>
    GameObject target;
    GameObject target2;


    /// <summary>
    /// True from atk until move_right_on runs 0.7 s later; while it is set, Update faces
    /// tt_main.hit_pos_c instead of target.
    /// </summary>
    bool kougeki_rot = false;

    Vector3 newRotation;

    public GameObject eff_pos1;
    public GameObject eff_pos2;
    public GameObject eff_pos3;
    public GameObject eff_pos4;

    public GameObject hit_eff1;
    public GameObject hit_eff2;
    public GameObject hit_eff3;
    public GameObject aura_eff;
    /// <summary>
    /// Most recently spawned effect; each eff_h call overwrites it.
    /// </summary>
    GameObject hit_eff_i;

    /// <summary>
    /// Result of the last kyori check in mot_hikaku or mot_hikaku_r.
    /// </summary>
    bool kyori_hikaku = false;

    /// <summary>
    /// Shown by ui_hantei after each graded hit and hidden by yajirushi_f one second later.
    /// </summary>
    public GameObject yajirushi_n;

    float en_zpos = 0;

    public GameObject sp_cam;

    /// <summary>
    /// sp_on is set by ui_hantei once the gauge reaches 1 and cleared by sp_gage_f. While sp_on is
    /// set, a ball in atk band 2 sets sp_hit, which turns the next rally flick in band 1, 2 or 3
    /// into a full swing (atk with 3).
    /// </summary>
    bool sp_on = false;
    bool sp_hit = false;

    /// <summary>
    /// Gauge fraction, normally from 0 to 1. ui_hantei clamps it to 1 once full, and the label
    /// shows it times 100.
    /// </summary>
    public float sp_gage = 0;


    public Material[] _material;
    public GameObject syatu;


    score score;

    /// <summary>
    /// Gauge gain per best hit (sp_up) and per other graded hit (sp_up_miss). Start sets both from
    /// score.pl_level, and Start or tuto_sp raises them for the tutorial.
    /// </summary>
    public float sp_up = 0;
    public float sp_up_miss = 0;
    public GameObject toss_se;
    /// <summary>
    /// Holds only the newest spawned sound; every open_s or sp_s call replaces it.
    /// </summary>
    GameObject se_i;
    public GameObject sp_se;
    public GameObject sp_se2;

    public GameObject t_huri;
    public GameObject t_huri2;


    public GameObject sp_ui_se;

    /// <summary>
    /// Latch that plays sp_ui_se once per fill; only p_reset clears it.
    /// </summary>
    bool spui_eff = false;

    public GameObject pl_sp;

    /// <summary>
    /// Runtime copy of pl_sp made in Start. Its sp_ui and slider components are cached, and Update
    /// repositions it every frame.
    /// </summary>
    GameObject pl_sp_i;

    public GameObject pl_sp_p;

    public GameObject hip_p;

    /// <summary>
    /// pl_sp_pos is the viewport point of the spot above the player, and labelPos is where that
    /// point lies for the UI camera; Update recomputes both.
    /// </summary>
    Vector3 pl_sp_pos;

    Vector3 labelPos;

    Camera MainCamera;
    Camera UICamera;
    sp_ui sp_ui;
    UISlider sliderCtrl;


    /// <summary>
    /// Finds scene objects by name, so objects called tt_main, score, Main Camera, Camera and
    /// com_top must exist when Start runs; later methods use the cached references without checking
    /// them.
    /// </summary>
    void Start()
    {

        tt_main = GameObject.Find("tt_main").GetComponent<tt_main>();

        score = GameObject.Find("score").GetComponent<score>();

        MainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        UICamera = GameObject.Find("Camera").GetComponent<Camera>();

        // The gauge UI is instantiated here, and spgage_t sets it active 0.1 s later, after its
        // first position has been computed.
        pl_sp_i = Instantiate(pl_sp);

        sp_ui = pl_sp_i.transform.GetComponent<sp_ui>();

        sliderCtrl = pl_sp_i.transform.GetComponent<UISlider>();

        sp_gage = 0;
        sliderCtrl.sliderValue = sp_gage;
        sp_ui.sp_label.text = sp_gage.ToString();

        // The gauge follows a point made from hip_p's x and pl_sp_p's y and z. The main camera
        // projects that point to viewport coordinates, and the UI camera turns it back into a
        // world position on its own layer.
        pl_sp_pos = MainCamera.WorldToViewportPoint(new Vector3(hip_p.transform.position.x, pl_sp_p.transform.position.y, pl_sp_p.transform.position.z));
        labelPos = UICamera.ViewportToWorldPoint(pl_sp_pos);
        Invoke("spgage_t", 0.1f);

        // Integer division on Screen.height: a 1080-pixel screen gives 540 and 154, and
        // flick_smash_t is then 1.3 / 540, about 0.0024.
        flick_smash_u = Screen.height / 2;
        flick_smash_d = Screen.height / 7;

        flick_smash_t = 1.3f / flick_smash_u;

        old_pos = transform.position;

        old_henkyu_syurui = 1;

        f_or_b_hiritu = 50;

        target = serchTag("e_model");   //Tag名"e_model" で検索して取得する 

        com_anim = GameObject.Find("com_top").GetComponent<Animator>();

        // Shares this object with tt_main, so radi can move it through tt_main.kaiten_child and
        // teki_z can read it from there.
        tt_main.kaiten_child = kaiten_child;

        kaiten_child_pos = kaiten_child.transform.position;

        // Gains by level. For example, level 0 adds 0.25 per best hit, so four best hits reach
        // exactly 1. A level outside 0 to 3 leaves both values unchanged.
        if (score.pl_level == 0)
        {
            sp_up = 0.25f;
            sp_up_miss = 0.15f;
        }
        else if (score.pl_level == 1)
        {
            sp_up = 0.2f;
            sp_up_miss = 0.1f;
        }
        else if (score.pl_level == 2)
        {
            sp_up = 0.12f;
            sp_up_miss = 0.08f;
        }
        else if (score.pl_level == 3)
        {
            sp_up = 0.1f;
            sp_up_miss = 0.05f;
        }

        // Tutorial value 1 overrides the level rates; tuto_sp applies the same pair later.
        if(score.tutorial == 1)
        {
            sp_up = 0.4f;
            sp_up_miss = 0.25f;
        }

        // The first syatuNN field equal to 2 picks the material for syatu, from index 0 for
        // syatu01 up to 9 for syatu10; if none equals 2, the renderer keeps its current material.
        if (score.syatu01 == 2)
        {
            mat(0);
        }
        else if (score.syatu02 == 2)
        {
            mat(1);
        }
        else if (score.syatu03 == 2)
        {
            mat(2);
        }
        else if (score.syatu04 == 2)
        {
            mat(3);
        }
        else if (score.syatu05 == 2)
        {
            mat(4);
        }
        else if (score.syatu06 == 2)
        {
            mat(5);
        }
        else if (score.syatu07 == 2)
        {
            mat(6);
        }
        else if (score.syatu08 == 2)
        {
            mat(7);
        }
        else if (score.syatu09 == 2)
        {
            mat(8);
        }
        else if (score.syatu10 == 2)
        {
            mat(9);
        }
    }
    void spgage_t()
    {

        pl_sp_i.SetActive(true);
    }
    void open_s()
    {
        se_i = Instantiate(toss_se);
    }

    void sp_s(GameObject se)
    {
        se_i = Instantiate(se);
    }
    public void tuto_yaji_f()
    {
        sp_ui.tuto_yaji.SetActive(false);
    }
    public void tuto_yaji_t()
    {
        sp_ui.tuto_yaji.SetActive(true);
    }
    /// <summary>
    /// syurui must be a valid index into _material; Start passes 0 to 9.
    /// </summary>
    public void mat(int syurui)
    {
        syatu.GetComponent<Renderer>().material = _material[syurui];
    }
    /// <summary>
    /// Spawns hit_eff at eff_pos's current position without a parent, so the effect stays where the
    /// swing happened even as the player moves.
    /// </summary>
    void eff_h(GameObject hit_eff, GameObject eff_pos)
    {
       

        hit_eff_i = Instantiate(hit_eff);
        hit_eff_i.transform.position = eff_pos.transform.position;
    }
    /// <summary>
    /// This is the pulse pattern used throughout: a bool is set to true, and false_com_anim clears
    /// it 0.1 s later in scaled time.
    /// </summary>
    void reset_com()
    {
        com_anim.SetBool("fw", true);
        Invoke("false_com_anim", 0.1f);
    }

    /// <summary>
    /// Invoked 0.6 s after the toss; serve_k 2 opens the height bands and the serve flick in
    /// Update.
    /// </summary>
    void serve_s()
    {
        tt_main.serve_k = 2;
    }

    public void tuto_sp()
    {
        sp_up = 0.4f;
        sp_up_miss = 0.25f;
    }


    /// <summary>
    /// Returns the player to a serve-ready state. It clears the gauge and its UI, the movement
    /// latches and huri_renzoku so the next flick is accepted, and restores the player, aim pivot
    /// and aim point to their saved transforms. old_henkyu_syurui goes back to 1, so the next step
    /// choice in Update uses that row.
    /// </summary>
    public void p_reset()
    {
        sp_gage_f();
        com_anim.SetBool("fw", true);
        Invoke("false_com_anim", 0.1f);
        cam_mot = false;
        pl_anim.Play("fw_k");
        transform.position = old_pos;
        localmove.reset();
        tt_main.huri_renzoku = false;
        
        old_henkyu_syurui = 1;
        bp_kankei = 0;

        move_on = 0;
        move_mot_on = false;
        tt_main.sp_kou = false;

        spui_eff = false;

        // As a kinematic body the ball is no longer moved by physics until something turns this
        // off again.
        tt_main.ball_i.GetComponent<Rigidbody>().isKinematic = true;
        tt_main.ball_i.transform.rotation = Quaternion.Euler(0, 0, 0);

        kaiten_oya.transform.rotation = Quaternion.Euler(0, 0, 0);

        tt_main.hit_on = 0;

        tt_main.henkyu_syurui_p = 0;
        tt_main.henkyu_syurui_e = 0;

        kaiten_child.transform.position = kaiten_child_pos;

        // sp_gage_f already zeroed the value; these lines refresh the label, slider and full or
        // not-full indicators, which sp_gage_f leaves alone.
        sp_gage = 0;
        sp_ui.sp_label.text = sp_gage.ToString("f0");

        sliderCtrl.sliderValue = sp_gage;

        sp_ui.tamaru.SetActive(false);
        sp_ui.tamaru_d.SetActive(true);
        sp_ui.sp_labelg.SetActive(true);
    }

    /// <summary>
    /// Places the player at the serve spot and keeps only its height; the z matches the -3.7 that
    /// Update forces on kaiten_oya.
    /// </summary>
    public void sarve0()
    {
        pl_anim.Play("sarve0_l");
        sarve_pos = new Vector3(0.27f, this.gameObject.transform.position.y, -3.7f);
        this.gameObject.transform.position = sarve_pos;
    }

    /// <summary>
    /// Starts the serve sequence: 1.2 s until sarve2, then another 1.1 s until sarve3 releases
    /// sarve_master. A toss tap is therefore accepted 2.3 s after this call at the earliest.
    /// </summary>
    public void sarve()
    {
        Invoke("sarve2", 1.2f);
    }

    /// <summary>
    /// The opponent animator is looked up again here. sarve_master is released 1.1 s after the
    /// serve motion starts, and the toss tap in Update needs that release.
    /// </summary>
    void sarve2()
    {

        
        com_anim = GameObject.Find("com_top").GetComponent<Animator>();
        com_anim.SetBool("sarve", true);
        pl_anim.SetBool("sarve1", true);
        Invoke("false_pl_anim", 0.1f);
        Invoke("false_com_anim", 0.1f);
        Invoke("sarve3", 1.1f);

    }
    void sarve3()
    {
        tt_main.sarve_master = false;
    }
    /// <summary>
    /// reset_com, p_reset and sarve2 schedule this 0.1 s after raising a flag. An fw flag raised by
    /// radi or Update stays set until one of those runs.
    /// </summary>
    void false_com_anim()
    {
        com_anim.SetBool("fw", false);
        com_anim.SetBool("fw_l", false);
        com_anim.SetBool("fw_r", false);
        com_anim.SetBool("sarve", false);
        com_anim.SetBool("tooi4", false);
        com_anim.SetBool("tooi3", false);
    }

    public void wen1()
    {
        pl_anim.Play("wen01");
    }

    /// <summary>
    /// Raises miss on the player animator for 0.1 s.
    /// </summary>
    public void false_atk()
    {
        pl_anim.SetBool("miss", true);
        Invoke("false_pl_anim", 0.1f);
    }



    /// <summary>
    /// Clears the player swing flags. atk, mot_karaburi, sarve2 and false_atk schedule it 0.1 s
    /// after raising one of them, so each flag acts as a short pulse.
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
    /// Fires 0.2 s after Update first sees ene_ply_idou equal to 1. Update turns the 1 into 2 on
    /// its next frame, and only then does stepping start.
    /// </summary>
    void idou_on()
    {
        move_on = 1;
    }

    /// <summary>
    /// Applies a hit's timing grade to the gauge. Grades 0 and 2 add sp_up_miss, grade 1 adds sp_up
    /// and grade 3 empties the gauge. While the gauge is not full, each grade calls its normal
    /// result on tt_main and passes the gain times 100 to a sp_tensu_up method. The hit that fills
    /// the gauge calls the max variant instead and plays sp_ui_se once. Afterwards the arrow shows
    /// and a full gauge arms sp_on.
    /// </summary>
    void ui_hantei(int han)
    {
        if (han == 0)
        {
            tt_main.ball_eff_n();
            
            sp_gage = sp_gage + sp_up_miss;

            sliderCtrl.sliderValue = sp_gage;

            // Percentage for the label, capped at 100 with the full indicator turned on; for
            // example, 0.45 prints 45 with the f0 format.
            float sp_g = sp_gage * 100;
            if (sp_g >= 100)
            {
                sp_g = 100;
                sp_ui.tamaru.SetActive(true);
                sp_ui.tamaru_d.SetActive(false);
                sp_ui.sp_labelg.SetActive(false);
            }
            sp_ui.sp_label.text = sp_g.ToString("f0");

            // Once full, the value is pinned at 1. Both branches call hayai_max_t; only the branch
            // where the special is not yet armed turns on aura_eff.
            if (sp_gage >= 1)
            {
                sp_gage = 1;
                
                if (sp_on)
                {
                    tt_main.hayai_max_t();
                }
                else
                {

                    tt_main.hayai_max_t();
                    aura_eff.SetActive(true);
                }

               
                if (!spui_eff)
                {
                    spui_eff = true;
                    sp_s(sp_ui_se);
                }
                

            }
            else
            {
                // Gain times 100; for example, level 0's 0.15 passes about 15 to sp_tensu_up.
                float ten = sp_up_miss * 100;
                tt_main.sp_tensu_up(ten);

                tt_main.hayai_f();
            }
        }
        else if (han == 1)
        {

            // Best grade: the same gauge steps as grade 0 but with sp_up, best_max_t or best_f,
            // and sp_tensu_up_best. ball_eff_b runs whether or not the gauge filled.
            sp_gage = sp_gage + sp_up;
            sliderCtrl.sliderValue = sp_gage;

            float sp_g = sp_gage * 100;
            if (sp_g >= 100)
            {
                sp_g = 100;
                sp_ui.tamaru.SetActive(true);
                sp_ui.tamaru_d.SetActive(false);
                sp_ui.sp_labelg.SetActive(false);
            }
            sp_ui.sp_label.text = sp_g.ToString("f0");


            if (sp_gage >= 1)
            {
                sp_gage = 1;
                
                if (sp_on)
                {
                    tt_main.best_max_t();
                   
                }
                else
                {
                    tt_main.best_max_t();
                    aura_eff.SetActive(true);
                }
                if (!spui_eff)
                {
                    spui_eff = true;
                    sp_s(sp_ui_se);
                }
            }
            else
            {
                tt_main.best_f();
                float ten = sp_up*100;
                tt_main.sp_tensu_up_best(ten);
            }

            tt_main.ball_eff_b();
        }
        else if (han == 2)
        {

            // Late grade: like grade 0, but when the hit fills the gauge and the special is not
            // yet armed, it also turns on tt_main.sp_col and tt_main.sp_ui right away.
            tt_main.ball_eff_n();
            sp_gage = sp_gage + sp_up_miss;
            sliderCtrl.sliderValue = sp_gage;

            float sp_g = sp_gage * 100;
            if (sp_g >= 100)
            {
                sp_g = 100;
                sp_ui.tamaru.SetActive(true);
                sp_ui.tamaru_d.SetActive(false);
                sp_ui.sp_labelg.SetActive(false);
            }
            sp_ui.sp_label.text = sp_g.ToString("f0");


            if (sp_gage >= 1)
            {
                sp_gage = 1;

                if (sp_on)
                {
                    tt_main.osoi_max_t();
                   
                }
                else
                {
                    tt_main.osoi_max_t();
                    aura_eff.SetActive(true);
                    tt_main.sp_col.SetActive(true);
                    tt_main.sp_ui.SetActive(true);
                }
                if (!spui_eff)
                {
                    spui_eff = true;
                    sp_s(sp_ui_se);
                }

            }
            else
            {
                tt_main.osoi_f();

                float ten = sp_up_miss * 100;
                tt_main.sp_tensu_up(ten);
            }
        }
        else if (han == 3)
        {
            // A full swing spends the whole gauge through sp_gage_f; atk resets the slider and
            // label for this grade itself.
            tt_main.sp_f();
            tt_main.ball_eff_s();
            sp_gage_f();
        }

        // yajirushi_f is an Invoke in scaled time, so the arrow stays up for as long as
        // Time.timeScale is 0.
        yajirushi_n.SetActive(true);
        Invoke("yajirushi_f", 1);

        // A full gauge arms the special: with sp_on set, Update sets sp_hit when the ball enters
        // band 2.
        if (sp_gage >= 1)
        {
            tt_main.sp_col.SetActive(true);
            sp_on = true;
        }
    }
    void yajirushi_f()
    {
        yajirushi_n.SetActive(false);
    }
    /// <summary>
    /// Disarms the special and empties the gauge value; the caller must refresh the slider, label
    /// and indicators.
    /// </summary>
    public void sp_gage_f()
    {
        sp_on = false;
        sp_hit = false;
        tt_main.sp_col.SetActive(false);
        sp_gage = 0;
        aura_eff.SetActive(false);
        tt_main.sp_col.SetActive(false);
        tt_main.sp_ui.SetActive(false);
    }

    /// <summary>
    /// Plays a swing that does not hit. It makes the same animation choice as atk but uses the
    /// atk_ran left from the last atk call, and it spawns no effect, does no aiming and makes no
    /// Shoot call. Update pairs it with hayai_f2 or osoi_f2.
    /// </summary>
    void mot_karaburi()
    {
        sp_s(t_huri);
        sp_s(t_huri2);

        // Branch order matters. henkyu_syurui_p 1 is tested first, then atk_ran 0 to 24, 25 to 50,
        // 51 to 75 and 76 and up, because 50 and 75 are caught by the earlier branch. With atk_ran
        // 40 and back_on false, r_mm2 plays.
        if (tt_main.henkyu_syurui_p == 1)
        {
            if (back_on)
            {
                pl_anim.SetBool("l_mb4", true);
            }
            else
            {
                pl_anim.SetBool("tkp_r_ms1", true);
            }
            Invoke("false_pl_anim", 0.1f);
        }
        else if (atk_ran >= 0 && atk_ran < 25)
        {
            if (back_on)
            {
                pl_anim.SetBool("l_mb1", true);
            }
            else
            {
                pl_anim.SetBool("r_mm1", true);
            }
            Invoke("false_pl_anim", 0.1f);
        }
        else if (atk_ran >= 25 && atk_ran <= 50)
        {
            if (back_on)
            {
                pl_anim.SetBool("l_mb2", true);
            }
            else
            {
                pl_anim.SetBool("r_mm2", true);
            }

            Invoke("false_pl_anim", 0.1f);
        }
        else if (atk_ran >= 50 && atk_ran <= 75)
        {
            if (back_on)
            {
                pl_anim.SetBool("l_mb3", true);
            }
            else
            {
                pl_anim.SetBool("r_mm3", true);
            }

            Invoke("false_pl_anim", 0.1f);
        }
        else if (atk_ran >= 75 && atk_ran <= 100)
        {
            if (back_on)
            {
                pl_anim.SetBool("l_mb4", true);
            }
            else
            {
                pl_anim.SetBool("r_mm4", true);
            }
            Invoke("false_pl_anim", 0.1f);
        }
    }
    /// <summary>
    /// Turns the last press and release into aim. The angle is Atan2(dx, dy), measured from
    /// screen-up with rightward positive: a flick of (100, 100) pixels gives 45 degrees, and 0.4
    /// times that yaws kaiten_oya by 18 degrees. A ray from kaiten_oya toward kaiten_child then
    /// moves the aim point to where it meets on_table_col. Nothing is aimed unless tt_main.hit_ball
    /// is 0 or 1.
    /// </summary>
    void radi()
    {
        // A 0 never replaces the saved value, so Update's step table keeps the last nonzero row.
        if (tt_main.henkyu_syurui_p != 0)
        {
            old_henkyu_syurui = tt_main.henkyu_syurui_p;
        }
        

        move_on = 0;
        bp_kankei = 0;
        move_mot_on = false;

        tt_main.uchikaeshi();

        dis_frick = Vector3.Distance(touchStartPos, touchEndPos);

        directionX = touchEndPos.x - touchStartPos.x;
        directionY = touchEndPos.y - touchStartPos.y;

        radian = Mathf.Atan2(directionX, directionY) * Mathf.Rad2Deg;

        if (tt_main.hit_ball == 0 || tt_main.hit_ball == 1)
        {
             
            if (tt_main.hit_ball == 0)
            {
                
                com_anim.SetBool("fw", true);

            }
            float q = radian * 0.4f;

            kaiten_oya.transform.rotation = Quaternion.Euler(0, q, 0);

            // Float Random.Range can return either end, so kc_position lies between 1.5 and 2.6.
            // For example, on a 1080-pixel screen a 200-pixel flick exceeds the 154-pixel
            // threshold and gets a random value.
            if (dis_frick > flick_smash_d)
            {
                tt_main.kc_position = UnityEngine.Random.Range(1.5f, 2.6f);
            }
            else if (dis_frick <= flick_smash_d)
            {
                tt_main.kc_position = 1.5f;

            }
            // on_table_col is moved to the chosen depth before the raycast, so the ray can meet it
            // there.
            tt_main.on_table_col.transform.position = new Vector3(0, 1.5f, tt_main.kc_position);

            Vector3 start = kaiten_oya.transform.position;
            Vector3 end = kaiten_child.transform.position;
            // 方向（到達点-スタート地点）
            Vector3 dir = end - start;
            // 方向を法線（正規化）したものを方向ベクトルとしてRayを飛ばすと
            Ray ray2 = new Ray(kaiten_oya.transform.position, dir);

            RaycastHit rayhit;
            // 飛距離
            int rayDistance = 100;

            // Rayが当たった場合
            if (Physics.Raycast(ray2, out rayhit, rayDistance))
            {
                // Only a hit on on_table_col moves the aim point: x comes from the hit, y is fixed
                // at 1.5 and z is kc_position. On a miss or any other collider, kaiten_child keeps
                // its current position.
                if (rayhit.collider.tag == "on_table_col")
                {
                    tt_main.kaiten_child.transform.position = new Vector3(rayhit.point.x, 1.5f, tt_main.kc_position);
                }
            }

        }

    }
    /// <summary>
    /// Sets where the opponent moves. teki_z places and enables col_h1_ene, then a horizontal ray
    /// at height 4 is cast from the pivot toward the aim point, and a hit on a kabe_e collider
    /// becomes tt_main.en_move_pos. col_h1_ene is disabled right after, so it takes part only in
    /// this cast. tekkiidou_set then sets ene_ply_idou to 2, which pauses Update's stepping and the
    /// band 1 to 3 flicks.
    /// </summary>
    void teki_pos()
    {
        Vector3 start = new Vector3(kaiten_oya.transform.position.x, 4, kaiten_oya.transform.position.z);
        Vector3 end = new Vector3(kaiten_child.transform.position.x, 4, kaiten_child.transform.position.z);
        // 方向（到達点-スタート地点）
        Vector3 dir = end - start;
        // 飛距離
        int rayDistance = 100;
        // 方向を法線（正規化）したものを方向ベクトルとしてRayを飛ばすと
        Ray ray1 = new Ray(start, dir);

        teki_z();

        RaycastHit rayhit;
        // Rayが当たった場合
        if (Physics.Raycast(ray1, out rayhit, rayDistance))
        {
            if (rayhit.collider.tag == "kabe_e")
            {
                tt_main.en_move_pos = rayhit.point;
            }
        }
        tt_main.col_h1_ene.SetActive(false);
        tekkiidou_set();
    }
    /// <summary>
    /// Maps the aim point's z to henkyu_syurui_e and a col_h1_ene depth, using bands 0.275 wide:
    /// 1.4 to 1.775 gives 1, up to 2.05 gives 2, up to 2.325 gives 3, and 2.325 or more gives 4.
    /// For example, a z of 2.1 gives 3 and ez_pos3. A z below 1.4 changes neither value, and when
    /// tt_main.hit_ball is 0 the first band is used whatever the z.
    /// </summary>
    void teki_z()
    {
        tt_main.col_h1_ene.SetActive(true);
        if (tt_main.hit_ball != 0)
        {

            if (tt_main.kaiten_child.transform.position.z >= 1.4f && tt_main.kaiten_child.transform.position.z < 1.775f)
            {
                tt_main.henkyu_syurui_e = 1;
                tt_main.col_h1_ene.transform.position = new Vector3(tt_main.col_h1_ene.transform.position.x, tt_main.col_h1_ene.transform.position.y, tt_main.ez_pos1);
            }
            else if (tt_main.kaiten_child.transform.position.z >= 1.775f && tt_main.kaiten_child.transform.position.z < 2.05f)
            {
                tt_main.henkyu_syurui_e = 2;
                tt_main.col_h1_ene.transform.position = new Vector3(tt_main.col_h1_ene.transform.position.x, tt_main.col_h1_ene.transform.position.y, tt_main.ez_pos2);
            }
            else if (tt_main.kaiten_child.transform.position.z >= 2.05f && tt_main.kaiten_child.transform.position.z < 2.325f)
            {
                tt_main.henkyu_syurui_e = 3;
                tt_main.col_h1_ene.transform.position = new Vector3(tt_main.col_h1_ene.transform.position.x, tt_main.col_h1_ene.transform.position.y, tt_main.ez_pos3);
            }
            else if (tt_main.kaiten_child.transform.position.z >= 2.325f && tt_main.kaiten_child.transform.position.z < 2.6f)
            {
                tt_main.henkyu_syurui_e = 4;
                tt_main.col_h1_ene.transform.position = new Vector3(tt_main.col_h1_ene.transform.position.x, tt_main.col_h1_ene.transform.position.y, tt_main.ez_pos4);
            }
            else if (tt_main.kaiten_child.transform.position.z >= 2.6f)
            {
                tt_main.henkyu_syurui_e = 4;
                tt_main.col_h1_ene.transform.position = new Vector3(tt_main.col_h1_ene.transform.position.x, tt_main.col_h1_ene.transform.position.y, tt_main.ez_pos4);
            }

        }
        else
        {
            tt_main.henkyu_syurui_e = 1;
            tt_main.col_h1_ene.transform.position = new Vector3(tt_main.col_h1_ene.transform.position.x, tt_main.col_h1_ene.transform.position.y, tt_main.ez_pos1);
        }
    }

  

    /// <summary>
    /// Serve hit; hantei is 0, 1 or 2 for serve bands 1, 2 and 3. It sets serve_k to 3, which
    /// routes later flicks to the rally branches. It then resets the ball to the toss x at
    /// serve_pos_best1's height and s_pos's depth, computes power with a fixed 0.75 factor and
    /// shoots toward kaiten_child3. Grading and teki_pos run after Shoot, and teki_pos reads the
    /// aim point that radi set at the start.
    /// </summary>
    void sarve_meirei(int hantei)
    {
        radi();

        tt_main.timming_des(); //タイミング消去
        tt_main.serve_k = 3;
        tt_main.hit_on = 0;
        pl_anim.Play("sarve4_l");
        eff_h(hit_eff1, eff_pos4);
        tt_main.ball_out = false;
        tt_main.ridi_f(false);
        tt_main.ball_i.transform.position = new Vector3(tt_main.ball_i.transform.position.x, serve_pos_best1.transform.position.y, s_pos.transform.position.z);
        pow = tt_main.power_b(0.75f, transform.position.z, -1);

        tt_main.ridi_f(true);

        sp_s(t_huri);
        sp_s(t_huri2);

        if (score.tutorial == 1|| score.tutorial == 9)
        {
            tt_main.tuto_tap.SetActive(false);
        }

        tt_main.Shoot(kaiten_child3.transform.position, tt_main.ball_i.transform, pow);

        ui_hantei(hantei);
        teki_pos();
        cam_mot = false;

    }
    /// <summary>
    /// Rally return. It picks a power factor by grade, aims with radi, grades with ui_hantei,
    /// chooses a swing animation and effect, then sets the opponent's target and shoots at
    /// kaiten_child. radi must run before teki_pos and Shoot because it moves the aim point they
    /// read.
    /// </summary>
    public void atk(GameObject eff_syurui, int hantei) //通常 0, ベスト打ち 1, おそい 2, フルスイング 3
    {

        move_on = 0;
        tt_main.hit_on = 0;
        bp_kankei = 0;
        move_mot_on = false;

        // h is 0 to 39. Unless henkyu_syurui_p is 4, 18 values (0 to 8 and 10 to 18) give 0.95, 9
        // values (20 to 28) give 0.97, and the other 13 (9, 19, 29 and 30 to 39) keep 1. With
        // henkyu_syurui_p 4 the factor is 1 every time.
        if (hantei == 0 || hantei == 2)
        {
            int h = UnityEngine.Random.Range(0, 40);
            float po = 1;

            if(tt_main.henkyu_syurui_p != 4)
            {
                if (h >= 0 && h < 9)
                {
                    po = 0.95f;
                }
                else if (h >= 10 && h < 19)
                {
                    po = 0.95f;
                }
                else if (h >= 20 && h < 29)
                {
                    po = 0.97f;
                }
                else if (h >= 30 && h <= 40)
                {
                    po = 1f;
                }
            }
            

            pow = tt_main.power_b(po, transform.position.z, -1);
        }
        else if (hantei == 1)
        {
            // h is 0 to 19: 0 to 8 give 1.0, 9 keeps the default 1, and 10 to 19 give 1.1, so a
            // best hit gets 1.1 half the time.
            int h = UnityEngine.Random.Range(0, 20);
            float po = 1;

            if (h >= 0 && h < 9)
            {
                po = 1.0f;
            }
            else if (h >= 10 && h <= 20)
            {
                po = 1.1f;
            }
           

            pow = tt_main.power_b(po, transform.position.z, -1);
        }
        else if (hantei == 3)
        {

            // A full swing uses a fixed 1.2 and sets tt_main.sp_kou, which p_reset clears.
            pow = tt_main.power_b(1.2f, transform.position.z, -1);

            tt_main.sp_kou = true;
        }

        radi();
        tt_main.debug_ball();
        ui_hantei(hantei);

        atk_ran = UnityEngine.Random.Range(0, 100);

        // A full swing always uses the forehand row: back_on is off and atk_ran is 40, which lands
        // in the 25 to 50 branch unless henkyu_syurui_p is 1. The gauge UI is zeroed here because
        // ui_hantei's grade 3 path does not refresh the slider or label.
        if (hantei == 3)
        {
            sp_s(sp_se);
            sp_s(sp_se2);
            back_on = false;
            atk_ran = 40;
            sp_gage = 0;
            sliderCtrl.sliderValue = sp_gage;
            sp_ui.sp_label.text = "0";
            sp_ui.tamaru.SetActive(false);
            sp_ui.tamaru_d.SetActive(true);
            sp_ui.sp_labelg.SetActive(true);
        }

        Invoke("move_right_on", 0.7f);


        sp_s(t_huri);
        sp_s(t_huri2);

        // Animation and effect position: back steps use l_mb flags at eff_pos3, and forehand
        // swings use r_mm flags at eff_pos1. The exception is henkyu_syurui_p 1, where a normal
        // swing uses tkp_r_ms1 at eff_pos2 and a full swing uses r_mm3 at eff_pos1. false_pl_anim
        // clears each flag 0.1 s later.
        if (tt_main.henkyu_syurui_p == 1)
        {
            if (back_on)
            {
                eff_h(eff_syurui, eff_pos3);
                pl_anim.SetBool("l_mb4", true);

            }
            else
            {
                if (hantei == 3)
                {
                    eff_h(eff_syurui, eff_pos1);
                    pl_anim.SetBool("r_mm3", true);
                }
                else
                {
                    eff_h(eff_syurui, eff_pos2);
                    pl_anim.SetBool("tkp_r_ms1", true);
                }
            }
            Invoke("false_pl_anim", 0.1f);
        }
        else if (atk_ran >= 0 && atk_ran < 25)
        {
            if (back_on)
            {
                pl_anim.SetBool("l_mb1", true);
                eff_h(eff_syurui, eff_pos3);
            }
            else
            {
                eff_h(eff_syurui, eff_pos1);
                pl_anim.SetBool("r_mm1", true);
            }

            Invoke("false_pl_anim", 0.1f);
        }
        else if (atk_ran >= 25 && atk_ran <= 50)
        {
            if (back_on)
            {
                pl_anim.SetBool("l_mb2", true);
                eff_h(eff_syurui, eff_pos3);
                
            }
            else
            {
                eff_h(eff_syurui, eff_pos1);
                pl_anim.SetBool("r_mm2", true);
            }

            Invoke("false_pl_anim", 0.1f);
        }
        else if (atk_ran >= 50 && atk_ran <= 75)
        {
            if (back_on)
            {
                pl_anim.SetBool("l_mb3", true);
                eff_h(eff_syurui, eff_pos3);
                
            }
            else
            {
                eff_h(eff_syurui, eff_pos1);
                pl_anim.SetBool("r_mm3", true);
            }

            Invoke("false_pl_anim", 0.1f);
        }
        else if (atk_ran >= 75 && atk_ran <= 100)
        {
            if (back_on)
            {
                pl_anim.SetBool("l_mb4", true);
                eff_h(eff_syurui, eff_pos3);
                
            }
            else
            {
                eff_h(eff_syurui, eff_pos1);
                pl_anim.SetBool("r_mm4", true);
            }
            Invoke("false_pl_anim", 0.1f);
        }

        // This swing uses up back_on; Update decides it again on the next approach. kougeki_rot
        // keeps the model facing hit_pos_c until move_right_on.
        back_on = false;
        kougeki_rot = true;
        teki_pos();
        tt_main.Shoot(kaiten_child.transform.position, tt_main.ball_i.transform, pow);

        tt_main.ball_out = false;
        cam_mot = false;
        // Because sp_hit is cleared, another full swing needs the ball to pass band 2 again while
        // sp_on is set.
        sp_hit = false;
        
    }

    /// <summary>
    /// Starts a step toward lower x. It sets localmove.move_right to bangou, then plays s_st when
    /// the player is more than 0.5 from the target x and b_st otherwise. For example, 1.2 against
    /// 0.5 is 0.7 apart, so s_st plays.
    /// </summary>
    void mot_hikaku(float tar, float plp, int bangou, string s_st, string b_st)
    {
        localmove.move_right = bangou;
        kyori_hikaku = kyori(plp, tar);
        if (kyori_hikaku)
        {
            pl_anim.Play(s_st);
        }
        else
        {
            pl_anim.Play(b_st);
        }
    }
    /// <summary>
    /// Version for higher x; the caller has already set localmove.move_right.
    /// </summary>
    void mot_hikaku_r(float tar, float plp, string s_st, string b_st)
    {
        kyori_hikaku = kyori(plp, tar);
        if (kyori_hikaku)
        {
            pl_anim.Play(s_st);
        }
        else
        {
            pl_anim.Play(b_st);
        }
    }
    /// <summary>
    /// Returns true when the absolute difference is strictly above 0.5, so exactly 0.5 counts as
    /// near. The order of the arguments does not affect the result.
    /// </summary>
    bool kyori(float tar, float plp) //遠ければ true
    {


        float h = plp - tar;
        if (h < 0)
        {
            h = h * -1;
        }
        if (h > 0.5f)
        {


            return true;
        }
        else
        {

            return false;
        }
    }
    /// <summary>
    /// Per-frame driver, in this order: pin the pivot, place the gauge UI, pick a facing target,
    /// handle stepping and rally bands while ene_ply_idou is 1, handle serve bands while serve_k is
    /// 2, turn the model, then read input. The release handling at the end therefore sees the
    /// hit_on value written earlier in the same frame.
    /// </summary>
    void Update()
    {
        kaiten_oya.transform.position = new Vector3(
              kaiten_oya.transform.position.x,
              kaiten_oya.transform.position.y,
              -3.7f
           );

        // Recomputed every frame so the gauge follows the player; the z is forced to 0 before the
        // position is applied.
        pl_sp_pos = MainCamera.WorldToViewportPoint(new Vector3(hip_p.transform.position.x, pl_sp_p.transform.position.y, pl_sp_p.transform.position.z));
        labelPos = UICamera.ViewportToWorldPoint(pl_sp_pos);
        labelPos.z = 0;
        pl_sp_i.transform.position = labelPos;

        // Only newRotation's y angle is used, when pol_model is turned near the end of Update.
        if (!kougeki_rot)
        {
            newRotation = Quaternion.LookRotation(target.transform.position - pol_model.transform.position).eulerAngles;
        }
        else
        {

            newRotation = Quaternion.LookRotation(tt_main.hit_pos_c.transform.position - pol_model.transform.position).eulerAngles;
        }





        // ene_ply_idou 1 is when the player reacts to the incoming ball. teki_pos sets it to 2
        // after each hit, and this block is skipped until the value goes back to 1.
        if (tt_main.ene_ply_idou == 1)
        {

            // Runs once per approach, on the first frame after idou_on. Besides the depth, it
            // raises an opponent animator flag chosen by whether hit_pos_c lies left of -0.48,
            // right of 0.48 or in between.
            if (move_on == 1)
            {
                move_on = 2;

                

                if (tt_main.henkyu_syurui_p == 1 && cam_mot == false)
                {
                    z_pos = tt_main.pz_pos1;
                    
                    if(tt_main.hit_pos_c.transform.position.x < -0.48f)
                    {
                        com_anim.SetBool("fw_l", true);
                    }
                    else if(tt_main.hit_pos_c.transform.position.x > 0.48f)
                    {
                        com_anim.SetBool("fw_r", true);
                    }
                    else if(tt_main.hit_pos_c.transform.position.x >= -0.48f && tt_main.hit_pos_c.transform.position.x <= 1.1f)
                    {
                        com_anim.SetBool("fw", true);
                    }



                    cam_mot = true;
                }
                else if (tt_main.henkyu_syurui_p == 2 && cam_mot == false)
                {
                    z_pos = tt_main.pz_pos2;

                    if (tt_main.hit_pos_c.transform.position.x < -0.48f)
                    {
                        com_anim.SetBool("fw_l", true);
                    }
                    else if (tt_main.hit_pos_c.transform.position.x >= 0.48f)
                    {
                        com_anim.SetBool("fw_r", true);
                    }
                    else if (tt_main.hit_pos_c.transform.position.x >= -0.48f && tt_main.hit_pos_c.transform.position.x <= 0.48f)
                    {
                        com_anim.SetBool("fw", true);
                    }

                    cam_mot = true;
                }
                else if (tt_main.henkyu_syurui_p == 3 && cam_mot == false)
                {
                    z_pos = tt_main.pz_pos3;

                    if (tt_main.hit_pos_c.transform.position.x < -0.48f)
                    {
                        com_anim.SetBool("fw_l_tooi3", true);
                    }
                    else if (tt_main.hit_pos_c.transform.position.x >= 0.48f)
                    {
                        com_anim.SetBool("fw_r_tooi3", true);
                    }
                    else if (tt_main.hit_pos_c.transform.position.x >= -0.48f && tt_main.hit_pos_c.transform.position.x <= 0.48f)
                    {
                        com_anim.SetBool("tooi3", true);
                    }

                    cam_mot = true;
                }
                else if (tt_main.henkyu_syurui_p == 4 && cam_mot == false)
                {
                    z_pos = tt_main.pz_pos4;

                    if (tt_main.hit_pos_c.transform.position.x < -0.48f)
                    {
                        com_anim.SetBool("fw_l_tooi4", true);
                    }
                    else if (tt_main.hit_pos_c.transform.position.x >= 0.48f)
                    {
                        com_anim.SetBool("fw_r_tooi4", true);
                    }
                    else if (tt_main.hit_pos_c.transform.position.x >= -0.48f && tt_main.hit_pos_c.transform.position.x <= 0.48f)
                    {
                        com_anim.SetBool("tooi4", true);
                    }

                    cam_mot = true;

                }

            }



            // pl_x is the target x from tt_main.pl_move_pos, and bo_x is the player's current x.
            float pl_x = tt_main.pl_move_pos.x;
            float bo_x = transform.position.x;

           

            // On the first frame of an approach, idou_on is scheduled for 0.2 s later, so stepping
            // starts about 0.2 s after ene_ply_idou becomes 1.
            if (bp_kankei == 0)
            {
                bp_kankei = 1;
                Invoke("idou_on", 0.2f);

            }



            if (move_on == 2)
            {
                
                // Target at a lower x: one step animation comes from a table keyed by
                // old_henkyu_syurui and the current henkyu_syurui_p. A roll below f_or_b_hiritu
                // picks the back variant, sets move_right to 4 and sets back_on; otherwise
                // move_right is 2. For example, old 1, current 2 and roll 30 play step_l4b when
                // more than 0.5 away and step_sss_b otherwise.
                if (bo_x > pl_x && !move_mot_on)
                {
                    move_mot_on = true;

                    f_or_b = UnityEngine.Random.Range(1, 100);

                    if (old_henkyu_syurui == 1)
                    {
                        if (tt_main.henkyu_syurui_p == 0 || tt_main.henkyu_syurui_p == 1)
                        {
                            if(f_or_b < f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 4, "step_l2b", "step_sss_b");
                                back_on = true;
                            }
                            else if(f_or_b >= f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 2, "step_l2n", "step_sss");
                            }



                            
                        }
                        else
                        {
                            if (f_or_b < f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 4, "step_l4b", "step_sss_b");
                                back_on = true;
                            }
                            else if (f_or_b >= f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 2, "step_l4n", "step_sss");
                            }



                            
                        }
                    }
                    else if (old_henkyu_syurui == 2)
                    {
                        if (tt_main.henkyu_syurui_p == 1)
                        {
                            if (f_or_b < f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 4, "step_l32b", "step_sss_b");
                                back_on = true;
                            }
                            else if (f_or_b >= f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 2, "step_l32n", "step_sss");
                            }



                           
                        }
                        else if (tt_main.henkyu_syurui_p == 2)
                        {
                            if (f_or_b < f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 4, "step_l2b", "step_sss_b");
                                back_on = true;
                            }
                            else if (f_or_b >= f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 2, "step_l2n", "step_sss");
                            }



                           
                        }
                        else if (tt_main.henkyu_syurui_p == 3 || tt_main.henkyu_syurui_p == 4)
                        {
                            if (f_or_b < f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 4, "step_l4b", "step_sss_b");
                                back_on = true;
                            }
                            else if (f_or_b >= f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 2, "step_l4n", "step_sss");
                            }



                            
                        }
                    }
                    else if (old_henkyu_syurui == 3)
                    {
                        if (tt_main.henkyu_syurui_p == 1 || tt_main.henkyu_syurui_p == 2)
                        {
                            if (f_or_b < f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 4, "step_l3b", "step_sss_b");
                                back_on = true;
                            }
                            else if (f_or_b >= f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 2, "step_l3n", "step_sss");
                            }



                          
                        }
                        else if (tt_main.henkyu_syurui_p == 3)
                        {
                            if (f_or_b < f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 4, "step_l2b", "step_sss_b");
                                back_on = true;
                            }
                            else if (f_or_b >= f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 2, "step_l2n", "step_sss");
                            }



                            
                        }
                        else if (tt_main.henkyu_syurui_p == 4)
                        {
                            if (f_or_b < f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 4, "step_l4b", "step_sss_b");
                                back_on = true;
                            }
                            else if (f_or_b >= f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 2, "step_l4n", "step_sss");
                            }



                           
                        }
                    }
                    else if (old_henkyu_syurui == 4)
                    {
                        if (tt_main.henkyu_syurui_p == 1 || tt_main.henkyu_syurui_p == 2 || tt_main.henkyu_syurui_p == 3)
                        {
                            if (f_or_b < f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 4, "step_l3b", "step_sss_b");
                                back_on = true;
                            }
                            else if (f_or_b >= f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 2, "step_l3n", "step_sss");
                            }



                           
                        }
                        else if (tt_main.henkyu_syurui_p == 4)
                        {
                            if (f_or_b < f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 4, "step_l2b", "step_sss_b");
                                back_on = true;
                            }
                            else if (f_or_b >= f_or_b_hiritu)
                            {
                                mot_hikaku(bo_x, pl_x, 2, "step_l2n", "step_sss");
                            }



                           
                        }
                    }

                   
                }
                else if (bo_x < pl_x && !move_mot_on)
                {
                    // Target at a higher x. move_right depends on hit_pos_c: a negative x gives 6
                    // for henkyu_syurui_p 0 or 1 and 2 for other values, and zero or positive x
                    // gives 3. This side has no back variants and never sets back_on.
                    move_mot_on = true;

                    if (tt_main.hit_pos_c.transform.position.x < 0)
                    {
                        if (tt_main.henkyu_syurui_p == 0 || tt_main.henkyu_syurui_p == 1)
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

                    // Table for higher x, keyed the same way. When bo_x equals pl_x neither side
                    // runs, and move_mot_on stays false so the choice is tried again next frame.
                    if (old_henkyu_syurui == 1)
                    {
                        if (tt_main.henkyu_syurui_p == 0)
                        {

                            mot_hikaku_r(bo_x, pl_x, "step_r2n", "step_sss");
                        }
                        else if (tt_main.henkyu_syurui_p == 1)
                        {
                            mot_hikaku_r(bo_x, pl_x, "step_r2n", "step_sss");
                        }
                        else
                        {
                            mot_hikaku_r(bo_x, pl_x, "step_r4n", "step_sss");
                        }
                    }
                    else if (old_henkyu_syurui == 2)
                    {
                        if (tt_main.henkyu_syurui_p == 1)
                        {

                            mot_hikaku_r(bo_x, pl_x, "step_r32n", "step_sss");
                        }
                        else if (tt_main.henkyu_syurui_p == 2)
                        {
                            mot_hikaku_r(bo_x, pl_x, "step_r2n", "step_sss");
                        }
                        else
                        {
                            mot_hikaku_r(bo_x, pl_x, "step_r4n", "step_sss");
                        }
                    }
                    else if (old_henkyu_syurui == 3)
                    {
                        if (tt_main.henkyu_syurui_p == 1)
                        {

                            mot_hikaku_r(bo_x, pl_x, "step_r32n", "step_sss");
                        }
                        else if (tt_main.henkyu_syurui_p == 2)
                        {
                            mot_hikaku_r(bo_x, pl_x, "step_r3n", "step_sss");
                        }
                        else if (tt_main.henkyu_syurui_p == 3)
                        {
                            mot_hikaku_r(bo_x, pl_x, "step_r2n", "step_sss");
                        }
                        else
                        {
                            mot_hikaku_r(bo_x, pl_x, "step_r4n", "step_sss");
                        }
                    }
                    else if (old_henkyu_syurui == 4)
                    {
                        if (tt_main.henkyu_syurui_p == 1)
                        {

                            mot_hikaku_r(bo_x, pl_x, "step_r32n", "step_sss");
                        }
                        else if (tt_main.henkyu_syurui_p == 2)
                        {
                            mot_hikaku_r(bo_x, pl_x, "step_r3n", "step_sss");
                        }
                        else if (tt_main.henkyu_syurui_p == 3)
                        {
                            mot_hikaku_r(bo_x, pl_x, "step_r3n", "step_sss");
                        }
                        else
                        {
                            mot_hikaku_r(bo_x, pl_x, "step_r2n", "step_sss");
                        }
                    }
                }












                // The player moves only while its x is strictly between -4.5 and 4.5. At 6 units
                // per second a 60 fps frame moves at most 0.1, and the target includes z_pos, so x
                // and depth change together.
                if (transform.position.x > -4.5f)
                {





                    if (transform.position.x < 4.5f)
                    {



                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(tt_main.pl_move_pos.x, transform.position.y, z_pos), Time.deltaTime * 6f);
                    }




                }

            }

            // Sorts the incoming ball by z into hit_on bands 5, 1, 2, 3 and 4 (see atk_pos1). A
            // ball exactly on a boundary matches no test and keeps the previous band. Outside
            // tutorial values 0 and 9, band 2 is the only band these tests can write.
            if (tt_main.ball_i.transform.position.z < atk_pos1.transform.position.z && tt_main.ball_i.transform.position.z > atk_pos2.transform.position.z)
            {

                if (score.tutorial == 0 || score.tutorial == 9)
                {
                    tt_main.hit_on = 1;
                }
                
            }
            else if (tt_main.ball_i.transform.position.z < atk_pos2.transform.position.z && tt_main.ball_i.transform.position.z > atk_pos3.transform.position.z)
            {
                if (score.tutorial == 0 || score.tutorial == 9|| score.tutorial == 11)
                {
                    tt_main.hit_on = 2;
                }
                else if (score.tutorial == 1)
                {
                    // The first time the ball reaches band 2, tutorial values 1, 3 and 5 step to
                    // 2, 4 and 6, show the matching prompt and freeze time; the band 2 flick below
                    // moves them on to 3, 5 and 7 and sets timeScale back to 1.
                    score.tutorial = 2;
                    tt_main.tuto2();
                    tt_main.hit_on = 2;
                    tt_main.tuto_n = true;
                    // Time.timeScale 0 freezes physics and scaled-time Invokes, but Update and
                    // input keep running. The best-band flick in Update resumes the game.
                    Time.timeScale = 0;
                }
                else if (score.tutorial == 3)
                {
                    score.tutorial = 4;
                    tt_main.hit_on = 2;
                    tt_main.tuto3();
                    tt_main.tuto_n = true;
                    Time.timeScale = 0;
                }
                else if (score.tutorial == 5)
                {
                    score.tutorial = 6;
                    tt_main.hit_on = 2;
                    tt_main.tuto4();
                    tt_main.tuto_n = true;
                    Time.timeScale = 0;
                }
                // sp_hit stays true after the ball leaves band 2 until atk or sp_gage_f clears it,
                // so a flick in band 3 right afterwards is also a full swing.
                if (sp_on)
                {
                    sp_hit = true;
                }
            }
            else if (tt_main.ball_i.transform.position.z < atk_pos3.transform.position.z && tt_main.ball_i.transform.position.z > atk_pos4.transform.position.z)
            {
                if (score.tutorial == 0 || score.tutorial == 9)
                {
                    tt_main.hit_on = 3;
                }
                
            }
            else if (tt_main.ball_i.transform.position.z < atk_pos4.transform.position.z)
            {
                if (score.tutorial == 0 || score.tutorial == 9)
                {
                    tt_main.hit_on = 4;
                }
               
            }
            else if (tt_main.ball_i.transform.position.z > atk_pos1.transform.position.z)
            {
                if (score.tutorial == 0 || score.tutorial == 9)
                {
                    tt_main.hit_on = 5;
                }
                    
            }


            
        }
        // Serve window opened by serve_s. The ball's height picks hit_on 1, 2 or 3 between the
        // serve markers, and dropping below serve_pos2 fails the serve and closes the window by
        // setting serve_k to 5.
        if (tt_main.serve_k == 2)
        {
            if (tt_main.ball_i.transform.position.y < serve_pos1.transform.position.y && tt_main.ball_i.transform.position.y > serve_pos_best1.transform.position.y)
            {

                tt_main.hit_on = 1;
            }
            else if (tt_main.ball_i.transform.position.y < serve_pos_best1.transform.position.y && tt_main.ball_i.transform.position.y > serve_pos_best2.transform.position.y)
            {

                tt_main.hit_on = 2;
            }
            else if (tt_main.ball_i.transform.position.y < serve_pos_best2.transform.position.y && tt_main.ball_i.transform.position.y > serve_pos2.transform.position.y)
            {

                tt_main.hit_on = 3;
            }
            else if (tt_main.ball_i.transform.position.y < serve_pos2.transform.position.y)
            {
                tt_main.moto(); //サーブ失敗
                tt_main.serve_k = 5;
                tt_main.hit_on = 0;
            }


            serve_all_pos = new Vector3(tt_main.ball_i.transform.position.x, serve_all.transform.position.y, tt_main.ball_i.transform.position.z);
            serve_all.transform.position = serve_all_pos;
        }
       


        // Slerp with Time.deltaTime * 10 covers about a sixth of the remaining turn per frame at
        // 60 fps, so the model turns gradually toward newRotation's y.
        pol_model.transform.rotation = Quaternion.Slerp(pol_model.transform.transform.rotation, Quaternion.Euler(pol_model.transform.rotation.x, newRotation.y, pol_model.transform.rotation.z), Time.deltaTime * 10f);


        // A press restarts both input windows. Pending ClickOff and FlickOff calls from an earlier
        // press are cancelled first so they cannot close the new windows early. all_rock blocks
        // only new presses; the held and release checks below still run.
        if (Input.GetKeyDown(KeyCode.Mouse0) && !tt_main.all_rock)
        {
            CancelInvoke("ClickOff");
            CancelInvoke("FlickOff");
            ClickOn();
            FlickOn();
            touchStartPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
        }
        if (Input.GetKey(KeyCode.Mouse0))
        {
            touchEndPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);

            // Any movement while held closes the tap window, so a release after moving can only
            // count as a flick.
            if (touchStartPos != touchEndPos)
            {
                ClickOff();
            }
        }


        if (Input.GetKeyUp(KeyCode.Mouse0))
        { //タッチ終了時
            touchEndPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);

            // A tap is a release within 0.4 s with the pointer still on the same pixel. It tosses
            // only while serve_k is 1 and sarve_master is released; serve_k 4 blocks a second
            // toss, and serve_s opens the hit window 0.6 s later.
            if (isClick && touchStartPos == touchEndPos)
            {
                if (tt_main.serve_k == 1 && !tt_main.sarve_master)
                {
                    tt_main.serve_k = 4;
                    pl_anim.Play("sarve3_l");
                    tt_main.toss();
                    open_s();
                    Invoke("serve_s", 0.6f);
                }
            }


            // A flick is any change of position between press and release while isFlick is still
            // set. Every branch sets huri_renzoku, so only one swing is taken until it is cleared;
            // tuto_n and a nonzero finish block all branches.
            if (touchStartPos != touchEndPos)
            {


                // Serve flick: serve_k goes to 5 before sarve_meirei sets it to 3, so later flicks
                // for this ball go to the rally branches. Bands 1, 2 and 3 map to grades 0, 1 and
                // 2.
                if (isFlick && tt_main.serve_k == 2 && (tt_main.hit_on == 1 || tt_main.hit_on == 2 || tt_main.hit_on == 3) && tt_main.finish == 0 && tt_main.ene_ply_idou != 2 && !tt_main.huri_renzoku && !tt_main.tuto_n)
                {
                    tt_main.serve_k = 5;
                    tt_main.huri_renzoku = true;
                    if (tt_main.hit_on == 1)
                    {
                        sarve_meirei(0);
                    }
                    else if (tt_main.hit_on == 2)
                    {
                        sarve_meirei(1);
                    }
                    else if (tt_main.hit_on == 3)
                    {
                        sarve_meirei(2);
                    }

                    if (score.tutorial == 1)
                    {
                        tt_main.tuto1s();
                    }
                    else if (score.tutorial == 9)
                    {
                        tt_main.tuto25s();
                    }
                }
                else if (isFlick && tt_main.serve_k == 3 && tt_main.hit_on == 1 && tt_main.finish == 0 && tt_main.ene_ply_idou != 2 && !tt_main.huri_renzoku && !tt_main.tuto_n)
                {
                    // Band 1 gives a full swing when sp_hit is set and a normal return otherwise,
                    // unless tt_main.ene_sp_on is set; in that case the swing misses and hayai_f2
                    // reports it.
                    tt_main.huri_renzoku = true;
                    Invoke("move_right_on", 0.7f);
                    if (sp_hit)
                    {
                        atk(hit_eff3, 3);
                    }
                    else if(!tt_main.ene_sp_on)
                    {
                        atk(hit_eff1, 0);
                    }
                    else
                    {
                        mot_karaburi();
                        tt_main.hayai_f2();
                    }
                }
                else if (isFlick && tt_main.serve_k == 3 && tt_main.hit_on == 2 && tt_main.finish == 0 && tt_main.ene_ply_idou != 2 && !tt_main.huri_renzoku && !tt_main.tuto_n)
                {
                    // Band 2 always connects. It clears ene_sp_on, which would otherwise make
                    // bands 1 and 3 miss, and ends any tutorial freeze before swinging.
                    tt_main.huri_renzoku = true;
                    if (tt_main.ene_sp_on)
                    {
                        tt_main.ene_sp_on = false;

                        if (score.tutorial == 9)
                        {
                            
                            tt_main.tuto_hiritu2();
                        }
                    }

                    if (score.tutorial == 2)
                    {
                        score.tutorial = 3;
                        tt_main.tuto2_del();
                        Time.timeScale = 1;
                    }
                    else if (score.tutorial == 4)
                    {
                        score.tutorial = 5;
                        tt_main.tuto3_del();
                        Time.timeScale = 1;
                    }
                    else if (score.tutorial == 6)
                    {
                        score.tutorial = 7;
                        tt_main.tuto4_del();
                        Time.timeScale = 1;
                    }
                    
                    Invoke("move_right_on", 0.7f);
                    if (sp_hit)
                    {
                        atk(hit_eff3, 3);
                    }
                    else
                    {
                        atk(hit_eff2, 1);
                    }
                }
                else if (isFlick && tt_main.serve_k == 3 && tt_main.hit_on == 3 && tt_main.finish == 0 && tt_main.ene_ply_idou != 2 && !tt_main.huri_renzoku && !tt_main.tuto_n)
                {
                    // Band 3 works like band 1, using the late grade 2 and osoi_f2 on a miss.
                    tt_main.huri_renzoku = true;
                    Invoke("move_right_on", 0.7f);
                    if (sp_hit)
                    {
                        atk(hit_eff3, 3);
                    }
                    else if(!tt_main.ene_sp_on)
                    {
                        atk(hit_eff1, 2);
                    }
                    else
                    {
                        mot_karaburi();
                        tt_main.osoi_f2();
                    }
                }
                else if (isFlick && tt_main.serve_k == 3 && tt_main.hit_on == 4 && tt_main.finish == 0 && !tt_main.huri_renzoku && !tt_main.tuto_n)
                {
                    // Bands 4 and 5 never connect: the swing animation plays, and osoi_f2 or
                    // hayai_f2 reports the miss. These two branches do not test ene_ply_idou.
                    tt_main.huri_renzoku = true;
                    mot_karaburi();
                    tt_main.osoi_f2();
                }
                else if (isFlick && tt_main.serve_k == 3 && tt_main.hit_on == 5 && tt_main.finish == 0 && !tt_main.huri_renzoku && !tt_main.tuto_n)
                {
                    tt_main.huri_renzoku = true;
                    mot_karaburi();
                    tt_main.hayai_f2();
                }


            }
        }
    }

    /// <summary>
    /// Ends the post-swing state: facing goes back to target and localmove.move_right returns to 0.
    /// </summary>
    void move_right_on()
    {
        kougeki_rot = false;
        localmove.move_right = 0;
    }







    /// <summary>
    /// ene_ply_idou 2 pauses player stepping and the band 1 to 3 flicks until it returns to 1;
    /// ball_e_state starts again at 0.
    /// </summary>
    void tekkiidou_set()
    {
        tt_main.ball_e_state = 0;
        tt_main.ene_ply_idou = 2;
    }
    //タグによる検索
    GameObject serchTag(string tagName)
    {
        // Returns the last object in the array, or null when nothing has the tag; with several
        // tagged objects, the result depends on the array order.
        GameObject targetObj = null;
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag(tagName))
        {
            targetObj = obj;
        }
        return targetObj;
    }
    /// <summary>
    /// Tap window: ClickOff runs 0.4 s later in scaled time unless a new press cancels it first.
    /// </summary>
    void ClickOn()
    {

        isClick = true;
        Invoke("ClickOff", 0.4f);

    }
    void ClickOff()
    {

        isClick = false;

    }

    /// <summary>
    /// Flick window of 0.8 s in scaled time. FlickOff does not fire while Time.timeScale is 0, so
    /// the window stays open during a tutorial freeze.
    /// </summary>
    void FlickOn()
    {
        isFlick = true;
        Invoke("FlickOff", 0.8f);
    }
    void FlickOff()
    {
        isFlick = false;
    }

}
