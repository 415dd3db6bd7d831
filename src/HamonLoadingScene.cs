/*
 * Clears score's b_rock flag, then three seconds later asynchronously loads the scene named in
 * PlayerPrefs, falling back to "main"; "none" only logs an error.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HamonLoadingScene : MonoBehaviour {


	string sceneName;
	score score;
	private void Start(){
		score = GameObject.Find ("score").GetComponent<score> ();
		score.b_rock = false;
		Invoke ("set1", 3f);
	}
	private void set1(){
		
		sceneName = PlayerPrefs.GetString("LoadingSceneName","main");

		if(sceneName != "none")
		{
			SceneManager.LoadSceneAsync(sceneName);
		}
		else
		{
			Debug.LogError("Not set scene name.");
		}

	}
}
