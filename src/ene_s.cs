using UnityEngine;

public class ene_s : MonoBehaviour
{
	tt_main tt_main;
	public ene_mot ene_mot;
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Touching this trigger forces a return, even without the distance check.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.transform.tag == "ball")
		{
			ene_mot.uchikaeshi();
		}
	}
}
