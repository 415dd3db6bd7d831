/*
 * Drives a selection screen for ten syatu items whose state is held in the syatu01–syatu10 fields
 * of the shared score component, and each change is also written to PlayerPrefs under the same key
 * names. A value of 2 marks the item whose material mat applied, 1 marks an item that prize_c lets
 * the player pick, and rock treats the first 0 from item 2 onward as the point where the shown
 * widgets switch. Start finds the score and syatu_p objects, shows the marker for the item at 2
 * (seisa), reveals widgets (rock), reapplies the stored material and fills two label arrays from
 * the kaijyo values. mat is the entry point that prize_c calls: it demotes the current item with
 * reset_s, promotes the new one and refreshes the markers.
 */
using UnityEngine;

public class prize : MonoBehaviour {

    /// <summary>
    /// Shared state holder found by name in Start; its syatuNN and kaijyoN fields are read and
    /// written directly.
    /// </summary>
    score score;

    /// <summary>
    /// One marker per item; seisa shows at most one of them, for the first item whose flag is 2.
    /// </summary>
    public GameObject soubi1;
    public GameObject soubi2;
    public GameObject soubi3;
    public GameObject soubi4;
    public GameObject soubi5;
    public GameObject soubi6;
    public GameObject soubi7;
    public GameObject soubi8;
    public GameObject soubi9;
    public GameObject soubi10;

    /// <summary>
    /// rock shows the rockN, rock_nNr and syatuNr objects for items from the first 0 onward, and
    /// the syatuN and rock_nN objects for items before it. Item 1 has none of these because rock
    /// never checks syatu01.
    /// </summary>
    public GameObject rock2;
    public GameObject rock3;
    public GameObject rock4;
    public GameObject rock5;
    public GameObject rock6;
    public GameObject rock7;
    public GameObject rock8;
    public GameObject rock9;
    public GameObject rock10;

    public GameObject rock_n2;
    public GameObject rock_n3;
    public GameObject rock_n4;
    public GameObject rock_n5;
    public GameObject rock_n6;
    public GameObject rock_n7;
    public GameObject rock_n8;
    public GameObject rock_n9;
    public GameObject rock_n10;

    public GameObject rock_n2r;
    public GameObject rock_n3r;
    public GameObject rock_n4r;
    public GameObject rock_n5r;
    public GameObject rock_n6r;
    public GameObject rock_n7r;
    public GameObject rock_n8r;
    public GameObject rock_n9r;
    public GameObject rock_n10r;

    public GameObject syatu2;
    public GameObject syatu3;
    public GameObject syatu4;
    public GameObject syatu5;
    public GameObject syatu6;
    public GameObject syatu7;
    public GameObject syatu8;
    public GameObject syatu9;
    public GameObject syatu10;

    public GameObject syatu2r;
    public GameObject syatu3r;
    public GameObject syatu4r;
    public GameObject syatu5r;
    public GameObject syatu6r;
    public GameObject syatu7r;
    public GameObject syatu8r;
    public GameObject syatu9r;
    public GameObject syatu10r;



    /// <summary>
    /// Indexed by the same 0-based item number as mat's argument, so mat(9) needs at least ten
    /// entries.
    /// </summary>
    public Material[] _material;
    /// <summary>
    /// Replaced in Start by the scene object named "syatu_p", so any value set in the inspector is
    /// overwritten.
    /// </summary>
    public GameObject syatu;

    /// <summary>
    /// Both arrays receive the same nine values, kaijyo2 to kaijyo10, at indices 0 to 8, so each
    /// array needs at least nine labels.
    /// </summary>
    public UILabel[] jyouken_j;
    public UILabel[] jyouken_e;

    // Use this for initialization
    void Start () {

        // An object named "score" with a score component must exist when this runs; otherwise
        // GetComponent is called on null and throws.
        score = GameObject.Find("score").GetComponent<score>();

        syatu = GameObject.Find("syatu_p");

        // Sets the markers and widgets before mat runs below. mat calls seisa again, so the shown
        // marker ends up the same.
        seisa();

        rock();

        // Reapplies the stored material to syatu_p. mat demotes the item with reset_s and then
        // promotes it back to 2, so the flag and its PlayerPrefs value end where they started. If
        // no flag is 2, the material is left alone.
        if(score.syatu01 == 2)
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


        // Index i of each label array shows kaijyo(i+2); for example, jyouken_j[3] and
        // jyouken_e[3] both show kaijyo5.
        jyouken_j[0].text = score.kaijyo2.ToString();
        jyouken_e[0].text = score.kaijyo2.ToString();
        jyouken_j[1].text = score.kaijyo3.ToString();
        jyouken_e[1].text = score.kaijyo3.ToString();
        jyouken_j[2].text = score.kaijyo4.ToString();
        jyouken_e[2].text = score.kaijyo4.ToString();
        jyouken_j[3].text = score.kaijyo5.ToString();
        jyouken_e[3].text = score.kaijyo5.ToString();
        jyouken_j[4].text = score.kaijyo6.ToString();
        jyouken_e[4].text = score.kaijyo6.ToString();
        jyouken_j[5].text = score.kaijyo7.ToString();
        jyouken_e[5].text = score.kaijyo7.ToString();
        jyouken_j[6].text = score.kaijyo8.ToString();
        jyouken_e[6].text = score.kaijyo8.ToString();
        jyouken_j[7].text = score.kaijyo9.ToString();
        jyouken_e[7].text = score.kaijyo9.ToString();
        jyouken_j[8].text = score.kaijyo10.ToString();
        jyouken_e[8].text = score.kaijyo10.ToString();


    }

    /// <summary>
    /// syurui is the 0-based item number, so item 3 is mat(2), and it must be a valid index into
    /// _material. reset_s always runs, but a new flag is set only for 0–9.
    /// </summary>
    public void mat(int syurui)
    {
        
        syatu.GetComponent<Renderer>().material = _material[syurui];
        // Must run before the new flag is set. reset_s demotes only the first flag it finds at 2,
        // so if the new item were set first and came earlier in the list, it would be demoted
        // instead of the old one. Example: with item 3 at 2, mat(4) first sets syatu03 to 1, then
        // sets syatu05 to 2.
        reset_s();

        // Each branch updates the in-memory flag and the PlayerPrefs value together, so the two
        // copies stay equal.
        if (syurui == 0)
        {
            score.syatu01 = 2;
            PlayerPrefs.SetInt("syatu01", 2);
        }
        else if (syurui == 1)
        {
            score.syatu02 = 2;
            PlayerPrefs.SetInt("syatu02", 2);
        }
        else if (syurui == 2)
        {
            score.syatu03 = 2;
            PlayerPrefs.SetInt("syatu03", 2);
        }
        else if (syurui == 3)
        {
            score.syatu04 = 2;
            PlayerPrefs.SetInt("syatu04", 2);
        }
        else if (syurui == 4)
        {
            score.syatu05 = 2;
            PlayerPrefs.SetInt("syatu05", 2);
        }
        else if (syurui == 5)
        {
            score.syatu06 = 2;
            PlayerPrefs.SetInt("syatu06", 2);
        }
        else if (syurui == 6)
        {
            score.syatu07 = 2;
            PlayerPrefs.SetInt("syatu07", 2);
        }
        else if (syurui == 7)
        {
            score.syatu08 = 2;
            PlayerPrefs.SetInt("syatu08", 2);
        }
        else if (syurui == 8)
        {
            score.syatu09 = 2;
            PlayerPrefs.SetInt("syatu09", 2);
        }
        else if (syurui == 9)
        {
            score.syatu10 = 2;
            PlayerPrefs.SetInt("syatu10", 2);
        }

        // Refreshes the markers so that only the newly chosen item's soubi object is shown.
        seisa();

    }

    /// <summary>
    /// Demotes the first item found at 2 to 1, both in memory and in PlayerPrefs. Because the chain
    /// stops at the first match, one call demotes at most one item, and it does nothing when no
    /// flag is 2.
    /// </summary>
    void reset_s()
    {
        if (score.syatu01 == 2)
        {
            score.syatu01 = 1;
            PlayerPrefs.SetInt("syatu01", 1);
        }
        else if (score.syatu02 == 2)
        {
            score.syatu02 = 1;
            PlayerPrefs.SetInt("syatu02", 1);
        }
        else if (score.syatu03 == 2)
        {
            score.syatu03 = 1;
            PlayerPrefs.SetInt("syatu03", 1);
        }
        else if (score.syatu04 == 2)
        {
            score.syatu04 = 1;
            PlayerPrefs.SetInt("syatu04", 1);
        }
        else if (score.syatu05 == 2)
        {
            score.syatu05 = 1;
            PlayerPrefs.SetInt("syatu05", 1);
        }
        else if (score.syatu06 == 2)
        {
            score.syatu06 = 1;
            PlayerPrefs.SetInt("syatu06", 1);
        }
        else if (score.syatu07 == 2)
        {
            score.syatu07 = 1;
            PlayerPrefs.SetInt("syatu07", 1);
        }
        else if (score.syatu08 == 2)
        {
            score.syatu08 = 1;
            PlayerPrefs.SetInt("syatu08", 1);
        }
        else if (score.syatu09 == 2)
        {
            score.syatu09 = 1;
            PlayerPrefs.SetInt("syatu09", 1);
        }
        else if (score.syatu10 == 2)
        {
            score.syatu10 = 1;
            PlayerPrefs.SetInt("syatu10", 1);
        }

        


    }

    /// <summary>
    /// Hides all ten markers, then shows the one for the first item whose flag is 2; if no flag is
    /// 2, every marker stays hidden.
    /// </summary>
    void seisa()
    {
        soubi1.SetActive(false);
        soubi2.SetActive(false);
        soubi3.SetActive(false);
        soubi4.SetActive(false);
        soubi5.SetActive(false);
        soubi6.SetActive(false);
        soubi7.SetActive(false);
        soubi8.SetActive(false);
        soubi9.SetActive(false);
        soubi10.SetActive(false);

        if (score.syatu01 == 2)
        {
            soubi1.SetActive(true);
        }
        else if (score.syatu02 == 2)
        {
            soubi2.SetActive(true);
        }
        else if (score.syatu03 == 2)
        {
            soubi3.SetActive(true);
        }
        else if (score.syatu04 == 2)
        {
            soubi4.SetActive(true);
        }
        else if (score.syatu05 == 2)
        {
            soubi5.SetActive(true);
        }
        else if (score.syatu06 == 2)
        {
            soubi6.SetActive(true);
        }
        else if (score.syatu07 == 2)
        {
            soubi7.SetActive(true);
        }
        else if (score.syatu08 == 2)
        {
            soubi8.SetActive(true);
        }
        else if (score.syatu09 == 2)
        {
            soubi9.SetActive(true);
        }
        else if (score.syatu10 == 2)
        {
            soubi10.SetActive(true);
        }
    }

    /// <summary>
    /// Finds the first of syatu02 to syatu10 that is 0; call that item N. For items 2 to N-1 it
    /// shows syatuK and rock_nK, and for items N to 10 it shows rockK, rock_nKr and syatuKr.
    /// Example: with syatu02 and syatu03 nonzero and syatu04 at 0, items 2 and 3 get syatu and
    /// rock_n, and items 4 to 10 get rock, rock_nr and syatur. It only turns objects on, so
    /// anything not named in the chosen branch keeps its state from the scene.
    /// </summary>
    void rock()
    {
        // When item 2 is at 0, no item comes before it, so only the rock, rock_nNr and syatuNr
        // objects for items 2–10 are shown.
        if (score.syatu02 == 0)
        {
            rock2.SetActive(true);
            rock3.SetActive(true);
            rock4.SetActive(true);
            rock5.SetActive(true);
            rock6.SetActive(true);
            rock7.SetActive(true);
            rock8.SetActive(true);
            rock9.SetActive(true);
            rock10.SetActive(true);

            rock_n2r.SetActive(true);
            rock_n3r.SetActive(true);
            rock_n4r.SetActive(true);
            rock_n5r.SetActive(true);
            rock_n6r.SetActive(true);
            rock_n7r.SetActive(true);
            rock_n8r.SetActive(true);
            rock_n9r.SetActive(true);
            rock_n10r.SetActive(true);

            syatu2r.SetActive(true);
            syatu3r.SetActive(true);
            syatu4r.SetActive(true);
            syatu5r.SetActive(true);
            syatu6r.SetActive(true);
            syatu7r.SetActive(true);
            syatu8r.SetActive(true);
            syatu9r.SetActive(true);
            syatu10r.SetActive(true);
        }
        else if (score.syatu03 == 0)
        {
            rock3.SetActive(true);
            rock4.SetActive(true);
            rock5.SetActive(true);
            rock6.SetActive(true);
            rock7.SetActive(true);
            rock8.SetActive(true);
            rock9.SetActive(true);
            rock10.SetActive(true);

            rock_n3r.SetActive(true);
            rock_n4r.SetActive(true);
            rock_n5r.SetActive(true);
            rock_n6r.SetActive(true);
            rock_n7r.SetActive(true);
            rock_n8r.SetActive(true);
            rock_n9r.SetActive(true);
            rock_n10r.SetActive(true);

            syatu3r.SetActive(true);
            syatu4r.SetActive(true);
            syatu5r.SetActive(true);
            syatu6r.SetActive(true);
            syatu7r.SetActive(true);
            syatu8r.SetActive(true);
            syatu9r.SetActive(true);
            syatu10r.SetActive(true);
               
            syatu2.SetActive(true);
            rock_n2.SetActive(true);
        }
        else if (score.syatu04 == 0)
        {
            rock4.SetActive(true);
            rock5.SetActive(true);
            rock6.SetActive(true);
            rock7.SetActive(true);
            rock8.SetActive(true);
            rock9.SetActive(true);
            rock10.SetActive(true);

            rock_n4r.SetActive(true);
            rock_n5r.SetActive(true);
            rock_n6r.SetActive(true);
            rock_n7r.SetActive(true);
            rock_n8r.SetActive(true);
            rock_n9r.SetActive(true);
            rock_n10r.SetActive(true);

            syatu4r.SetActive(true);
            syatu5r.SetActive(true);
            syatu6r.SetActive(true);
            syatu7r.SetActive(true);
            syatu8r.SetActive(true);
            syatu9r.SetActive(true);
            syatu10r.SetActive(true);

            syatu2.SetActive(true);
            rock_n2.SetActive(true);
            syatu3.SetActive(true);
            rock_n3.SetActive(true);
        }
        else if (score.syatu05 == 0)
        {
            rock5.SetActive(true);
            rock6.SetActive(true);
            rock7.SetActive(true);
            rock8.SetActive(true);
            rock9.SetActive(true);
            rock10.SetActive(true);

            rock_n5r.SetActive(true);
            rock_n6r.SetActive(true);
            rock_n7r.SetActive(true);
            rock_n8r.SetActive(true);
            rock_n9r.SetActive(true);
            rock_n10r.SetActive(true);

            syatu5r.SetActive(true);
            syatu6r.SetActive(true);
            syatu7r.SetActive(true);
            syatu8r.SetActive(true);
            syatu9r.SetActive(true);
            syatu10r.SetActive(true);

            syatu2.SetActive(true);
            rock_n2.SetActive(true);
            syatu3.SetActive(true);
            rock_n3.SetActive(true);
            syatu4.SetActive(true);
            rock_n4.SetActive(true);
        }
        else if (score.syatu06 == 0)
        {
            rock6.SetActive(true);
            rock7.SetActive(true);
            rock8.SetActive(true);
            rock9.SetActive(true);
            rock10.SetActive(true);

            rock_n6r.SetActive(true);
            rock_n7r.SetActive(true);
            rock_n8r.SetActive(true);
            rock_n9r.SetActive(true);
            rock_n10r.SetActive(true);

            syatu6r.SetActive(true);
            syatu7r.SetActive(true);
            syatu8r.SetActive(true);
            syatu9r.SetActive(true);
            syatu10r.SetActive(true);

            syatu2.SetActive(true);
            rock_n2.SetActive(true);
            syatu3.SetActive(true);
            rock_n3.SetActive(true);
            syatu4.SetActive(true);
            rock_n4.SetActive(true);
            syatu5.SetActive(true);
            rock_n5.SetActive(true);
        }
        else if (score.syatu07 == 0)
        {

            rock7.SetActive(true);
            rock8.SetActive(true);
            rock9.SetActive(true);
            rock10.SetActive(true);

            rock_n7r.SetActive(true);
            rock_n8r.SetActive(true);
            rock_n9r.SetActive(true);
            rock_n10r.SetActive(true);

            syatu7r.SetActive(true);
            syatu8r.SetActive(true);
            syatu9r.SetActive(true);
            syatu10r.SetActive(true);

            syatu2.SetActive(true);
            rock_n2.SetActive(true);
            syatu3.SetActive(true);
            rock_n3.SetActive(true);
            syatu4.SetActive(true);
            rock_n4.SetActive(true);
            syatu5.SetActive(true);
            rock_n5.SetActive(true);
            syatu6.SetActive(true);
            rock_n6.SetActive(true);
        }
        else if (score.syatu08 == 0)
        {
            rock8.SetActive(true);
            rock9.SetActive(true);
            rock10.SetActive(true);

            rock_n8r.SetActive(true);
            rock_n9r.SetActive(true);
            rock_n10r.SetActive(true);

            syatu8r.SetActive(true);
            syatu9r.SetActive(true);
            syatu10r.SetActive(true);

            syatu2.SetActive(true);
            rock_n2.SetActive(true);
            syatu3.SetActive(true);
            rock_n3.SetActive(true);
            syatu4.SetActive(true);
            rock_n4.SetActive(true);
            syatu5.SetActive(true);
            rock_n5.SetActive(true);
            syatu6.SetActive(true);
            rock_n6.SetActive(true);
            syatu7.SetActive(true);
            rock_n7.SetActive(true);
        }
        else if (score.syatu09 == 0)
        {
            rock9.SetActive(true);
            rock10.SetActive(true);

            rock_n9r.SetActive(true);
            rock_n10r.SetActive(true);

            syatu9r.SetActive(true);
            syatu10r.SetActive(true);

            syatu2.SetActive(true);
            rock_n2.SetActive(true);
            syatu3.SetActive(true);
            rock_n3.SetActive(true);
            syatu4.SetActive(true);
            rock_n4.SetActive(true);
            syatu5.SetActive(true);
            rock_n5.SetActive(true);
            syatu6.SetActive(true);
            rock_n6.SetActive(true);
            syatu7.SetActive(true);
            rock_n7.SetActive(true);
            syatu8.SetActive(true);
            rock_n8.SetActive(true);
        }
        else if (score.syatu10 == 0)
        {
            rock10.SetActive(true);
            rock_n10.SetActive(false);
            rock_n10r.SetActive(true);
            rock_n10r.SetActive(true);
            syatu10r.SetActive(true);

            // In this branch items 2 to 9 come before the first 0, so their syatu and rock_n
            // objects are shown.
            syatu2.SetActive(true);
            rock_n2.SetActive(true);
            syatu3.SetActive(true);
            rock_n3.SetActive(true);
            syatu4.SetActive(true);
            rock_n4.SetActive(true);
            syatu5.SetActive(true);
            rock_n5.SetActive(true);
            syatu6.SetActive(true);
            rock_n6.SetActive(true);
            syatu7.SetActive(true);
            rock_n7.SetActive(true);
            syatu8.SetActive(true);
            rock_n8.SetActive(true);
            syatu9.SetActive(true);
            rock_n9.SetActive(true);
        }
        else if (score.syatu10 == 1 ||score.syatu10 == 2)
        {
            // Reached when syatu02 to syatu10 are all nonzero and syatu10 is 1 or 2; every item
            // from 2 to 10 then shows its syatu and rock_n objects. If syatu10 holds any other
            // nonzero value, no branch runs and nothing changes.
            syatu2.SetActive(true);
            rock_n2.SetActive(true);
            syatu3.SetActive(true);
            rock_n3.SetActive(true);
            syatu4.SetActive(true);
            rock_n4.SetActive(true);
            syatu5.SetActive(true);
            rock_n5.SetActive(true);
            syatu6.SetActive(true);
            rock_n6.SetActive(true);
            syatu7.SetActive(true);
            rock_n7.SetActive(true);
            syatu8.SetActive(true);
            rock_n8.SetActive(true);
            syatu9.SetActive(true);
            rock_n9.SetActive(true);
            syatu10.SetActive(true);
            rock_n10.SetActive(true);

        }
    }
	
	// Update is called once per frame
	void Update () {	
	}
}
