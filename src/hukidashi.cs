/*
 * Keeps a UI sprite over the tagged ball by mapping its world position to screen coordinates
 * measured from the centre. During tt_main timing phases 1 and 3 it also scales and tints the
 * sprite by timming_kyori.
 */
using UnityEngine;
using UnityEngine.UI;

public class hukidashi : MonoBehaviour {
	GameObject ball_target;

	Camera camera;
	private RectTransform canvasRectTfm;
	tt_main tt_main;
	float sarve_teisu,sarve_teisu2,sarve_teisu3;
	UISprite sprite;
	// Use this for initialization
	void Start () {
		camera = GameObject.Find("Main Camera").GetComponent<Camera>();
		tt_main =	GameObject.Find ("tt_main").GetComponent<tt_main> ();
		sprite = GetComponent<UISprite> ();
		sarve_teisu = 5.6f;
		sarve_teisu2 = 0.4f;
		sarve_teisu3 = 2f;
	}
	/// <summary>
	/// Returns the last match, or null when there is none, so Update keeps searching until a ball
	/// exists.
	/// </summary>
	GameObject serchTag(string tagName)	
	{
		GameObject foundObject = null;	
		foreach(GameObject gameObject in GameObject.FindGameObjectsWithTag(tagName))
		{
			foundObject = gameObject;
		}
		return foundObject;
	}
	// Update is called once per frame
	void Update () {
		if (ball_target != null) {
			Vector3 pos = camera.WorldToScreenPoint (ball_target.transform.position);
			// Screen coordinates start at the corner, so subtracting half the screen size centres
			// them: on 1920x1080, pixel (960,540) becomes (0,0).
			transform.localPosition = new Vector3 (pos.x - Screen.width / 2, pos.y - Screen.height / 2, 0);
		} else {
			ball_target = serchTag ("ball");
		}

		// Phase 1 scales by distance times 5.6 and phase 3 by distance times 2; in both, green is
		// distance times 0.4.
		if (tt_main.timming_f == 1) {

			float sarve = tt_main.timming_kyori * sarve_teisu;

			float sarve2 = tt_main.timming_kyori * sarve_teisu2;

			sprite.color = new Color (1, sarve2, 0, 1);
			transform.localScale = new Vector3 (sarve,sarve,sarve);
		}else if (tt_main.timming_f == 3) {
			float sarve = tt_main.timming_kyori * sarve_teisu3;

			float sarve2 = tt_main.timming_kyori * sarve_teisu2;

			sprite.color = new Color (1, sarve2, 0, 1);
			transform.localScale = new Vector3 (sarve,sarve,sarve);
		}
	}
}
