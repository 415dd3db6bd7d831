/*
 * Destroys its game object once the attached particle system stops playing, checked each frame in
 * LateUpdate.
 */
using UnityEngine;

public class Particle_destroy : MonoBehaviour {

	private ParticleSystem ParticleSystem;

	// Use this for initialization
	void Start () {
		ParticleSystem = gameObject.GetComponent<ParticleSystem>();
	}
	
	void LateUpdate()
	{
		if (!ParticleSystem.isPlaying) { Destroy (gameObject); }
	}
}
