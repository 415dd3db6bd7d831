using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene change with a fade: LoadLevel fades out over interval, loads the scene, and fades in over
/// interval. fadeAlpha is the fade's state (0 clear, 1 covered); drawing it is the renderer's part.
/// </summary>
public class FadeManager : SingletonMonoBehaviour<FadeManager> {

	public float fadeAlpha = 0;

	public void LoadLevel(string scene, float interval){
		StartCoroutine(TransScene(scene, interval));
	}

	IEnumerator TransScene(string scene, float interval){
		float time = 0;
		while (time < interval) {
			fadeAlpha = Mathf.Clamp01(time / interval);
			time += Time.deltaTime;
			yield return 0;
		}
		fadeAlpha = 1;
		SceneManager.LoadScene(scene);
		time = 0;
		while (time < interval) {
			fadeAlpha = 1 - Mathf.Clamp01(time / interval);
			time += Time.deltaTime;
			yield return 0;
		}
		fadeAlpha = 0;
	}
}
