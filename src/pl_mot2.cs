/*
 * Assigns random materials to the syatu and pantu objects when a character model starts, and can
 * reset a fixed set of Animator bool parameters. Start looks up the tt_main component on the scene
 * object named "tt_main" and, only for objects tagged "e_model", calls sp_ran, which draws two
 * random numbers and maps each one to an entry in syatu_m and pantu_m.
 */
using UnityEngine;

public class pl_mot2 : MonoBehaviour
{
    tt_main tt_main;
    private Animator pl_anim;
    public Material[] syatu_m;
    public Material[] pantu_m;
    public GameObject syatu;
    public GameObject pantu;

    void Start()
    {
        //初期設定
        tt_main = GameObject.Find("tt_main").GetComponent<tt_main>();
        // Only objects tagged "e_model" get random materials; any other tag keeps the materials
        // its renderers already have.
        if (transform.tag == "e_model")
        {
            sp_ran();
        }
    }

    void sp_ran()
    {
        // The integer overload of Random.Range excludes the upper bound, so rad is 0–99. It falls
        // into ten bands of ten, and each band picks one of syatu_m[0..9] with a 10% chance, so
        // syatu_m needs at least ten entries. For example, rad 47 lands in 40–49 and picks
        // syatu_m[4].
        int rad = Random.Range(0, 100);
        if (rad >= 0 && rad <= 9)
        {
            syatu.GetComponent<Renderer>().material = syatu_m[0];
        }
        else if (rad >= 10 && rad <= 19)
        {
            syatu.GetComponent<Renderer>().material = syatu_m[1];
        }
        else if (rad >= 20 && rad <= 29)
        {
            syatu.GetComponent<Renderer>().material = syatu_m[2];
        }
        else if (rad >= 30 && rad <= 39)
        {
            syatu.GetComponent<Renderer>().material = syatu_m[3];
        }
        else if (rad >= 40 && rad <= 49)
        {
            syatu.GetComponent<Renderer>().material = syatu_m[4];
        }
        else if (rad >= 50 && rad <= 59)
        {
            syatu.GetComponent<Renderer>().material = syatu_m[5];
        }
        else if (rad >= 60 && rad <= 69)
        {
            syatu.GetComponent<Renderer>().material = syatu_m[6];
        }
        else if (rad >= 70 && rad <= 79)
        {
            syatu.GetComponent<Renderer>().material = syatu_m[7];
        }
        else if (rad >= 80 && rad <= 89)
        {
            syatu.GetComponent<Renderer>().material = syatu_m[8];
        }
        else if (rad >= 90 && rad <= 100)
        {
            syatu.GetComponent<Renderer>().material = syatu_m[9];
        }
        else
        {
            syatu.GetComponent<Renderer>().material = syatu_m[0];
        }

        // rad2 is 0–49, which gives five bands of ten, so each of pantu_m[0..4] has a 20% chance
        // and pantu_m needs at least five entries. For example, rad2 12 picks pantu_m[1].
        int rad2 = Random.Range(0, 50);
        if (rad2 >= 0 && rad2 <= 9)
        {
            pantu.GetComponent<Renderer>().material = pantu_m[0];
        }
        else if (rad2 >= 10 && rad2 <= 19)
        {
            pantu.GetComponent<Renderer>().material = pantu_m[1];
        }
        else if (rad2 >= 20 && rad2 <= 29)
        {
            pantu.GetComponent<Renderer>().material = pantu_m[2];
        }
        else if (rad2 >= 30 && rad2 <= 39)
        {
            pantu.GetComponent<Renderer>().material = pantu_m[3];
        }
        else if (rad2 >= 40 && rad2 <= 50)
        {
            pantu.GetComponent<Renderer>().material = pantu_m[4];
        }
        else
        {
            pantu.GetComponent<Renderer>().material = pantu_m[0];
        }


    }


    /// <summary>
    /// Fetches the Animator each time it runs and sets ten bool parameters to false; the names only
    /// take effect if they match parameters defined in the Animator controller.
    /// </summary>
    void false_pl_anim()
    {
        pl_anim = GetComponent<Animator>();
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


    }

    void Update()
    {

    }




}
