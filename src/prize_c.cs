/*
 * Handles a click on an item button named "s_take1" to "s_take10". The button's own object name
 * chooses the item, and only when that item's score flag is 1 does it call prize.mat with the
 * 0-based item number and spawn the open_se object.
 */
using UnityEngine;

public class prize_c : MonoBehaviour {

    public prize prize;
    score score;

    public GameObject open_se;

    GameObject se_i;

    // Use this for initialization
    void Start () {

        // Needs a scene object named "score" that carries a score component; prize is assigned in
        // the inspector instead.
        score = GameObject.Find("score").GetComponent<score>();

	
	}

    void open_s()
    {
        // Creates a copy of the open_se object; se_i keeps only the most recent copy and is
        // replaced on each successful click.
        se_i = Instantiate(open_se);
    }

    void Update () {
	
	}

    /// <summary>
    /// Runs when this object receives an OnClick message. Only a flag of 1 passes, so clicking an
    /// item at 2 or at 0 does nothing. For example, "s_take4" with syatu04 at 1 calls prize.mat(3),
    /// which makes item 4 the one at 2.
    /// </summary>
    void OnClick()
    {
        if (transform.name == "s_take1" && score.syatu01 == 1)
        {
            prize.mat(0);
            open_s();
        }
        else if (transform.name == "s_take2" && score.syatu02 == 1)
        {
            prize.mat(1);
            open_s();
        }
        else if (transform.name == "s_take3" && score.syatu03 == 1)
        {
            prize.mat(2);
            open_s();
        }
        else if (transform.name == "s_take4" && score.syatu04 == 1)
        {
            prize.mat(3);
            open_s();
        }
        else if (transform.name == "s_take5" && score.syatu05 == 1)
        {
            prize.mat(4);
            open_s();
        }
        else if (transform.name == "s_take6" && score.syatu06 == 1)
        {
            prize.mat(5);
            open_s();
        }
        else if (transform.name == "s_take7" && score.syatu07 == 1)
        {
            prize.mat(6);
            open_s();
        }
        else if (transform.name == "s_take8" && score.syatu08 == 1)
        {
            prize.mat(7);
            open_s();
        }
        else if (transform.name == "s_take9" && score.syatu09 == 1)
        {
            prize.mat(8);
            open_s();
        }
        else if (transform.name == "s_take10" && score.syatu10 == 1)
        {
            prize.mat(9);
            open_s();
        }

    }
}
