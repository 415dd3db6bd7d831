using UnityEngine;

public class tuto_s : MonoBehaviour {

	public tt_main tt_main;	// tt_mainスクリプト参照用

	score score;	// scoreスクリプト参照用

	// Use this for initialization
	void Start ()
	{
		// GameObject.Find returns null when no object named "score" exists, so the GetComponent
		// call then throws.
		score = GameObject.Find ("score").GetComponent<score> ();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// Several confirm buttons share this handler and the GameObject name picks the branch, so
	/// renaming a button in the scene stops its handler from running.
	/// </summary>
	void OnClick()
	{
		if(transform.name == "tuto_s_ok")
		{
			// Step 9 is kept on confirm; any other value restarts the tutorial at step 1.
			if(score.tutorial==9)
			{
				tt_main.tuto_s.SetActive (false);	// 「チュートリアル終了」ウィンドウ非表示
				tt_main.ene_ply_idou = 0;
				tt_main.reset_pe();
				tt_main.first0 (1f);	// 1秒後にサーブからやり直し
			}
			else{
				tt_main.tuto_s.SetActive (false);	// 「チュートリアル終了」ウィンドウ非表示
				tt_main.ene_ply_idou = 0;
				score.tutorial = 1;
				tt_main.reset_pe ();	// ラリーの状態を初期化
				tt_main.first0 (1f);	// 1秒後にサーブからやり直し
			}
		}
		else if(transform.name == "tuto_s_ok25")	// チュートリアル9の説明
		{
			tt_main.tuto_s25.SetActive (false);	// 「チュートリアル終了」ウィンドウ非表示
			score.tutorial = 9;
		}
		else if(transform.name == "tuto_s_ok2")	// チュートリアル10の確認
		{
			tt_main.tuto_s2.SetActive (false);	// 「チュートリアル終了」ウィンドウ非表示
			tt_main.ene_ply_idou = 0;
			score.tutorial = 11;
			tt_main.reset_pe ();	// ラリーの状態を初期化
			tt_main.first0 (1f);	// 1秒後にサーブからやり直し
		}
		else if(transform.name == "tuto_s_ok3")	// チュートリアル11の確認
		{
			tt_main.tuto_s3.SetActive (false);	// 「チュートリアル終了」ウィンドウ非表示
			tt_main.ene_ply_idou = 0;
			tt_main.reset_pe ();	// ラリーの状態を初期化
			tt_main.first0 (1f);	// 1秒後にサーブからやり直し
			tt_main.tuto_pls ();
		}
		else if(transform.name == "tuto_s_ok4")	// チュートリアル クリアー表示
		{
			tt_main.tuto_s3.SetActive (false);	// 「チュートリアル終了」ウィンドウ非表示
			tt_main.tuto_s4.SetActive (true);	// チュートリアル クリアー表示
			tt_main.ene_ply_idou = 0;
			score.tutorial = 0;
			// Invoke finds the method by its name string, so renaming tittle breaks the delayed
			// return.
			Invoke("tittle", 2f);				// 2秒後にタイトル画面へ
		}
	}
	void tittle()
	{
		FadeManager.Instance.LoadLevel("tittle",0.3f);
	}
}
