using UnityEngine;

public class ochi_sound_saisei : MonoBehaviour {
	public AudioClip audioClip;
	private AudioSource audioSource;

	// Use this for initialization
	void Start () {
		//オーディオソースのコンポーネントを取得
		audioSource = gameObject.GetComponent<AudioSource>();
		sai();
	}
	public void sai(){
		audioSource.clip = audioClip;
		//指定したクリップを鳴らす
		audioSource.PlayOneShot(audioClip);
	}
	// Update is called once per frame
	void Update () {
		// The object removes itself on the first frame that nothing is playing.
		if (!audioSource.isPlaying) {
			Destroy (this.gameObject);
		}
	}
}
