/*
 * Each time this is enabled, shows objJPN and hides objENG on a Japanese system, otherwise the
 * reverse.
 */
using UnityEngine;

public class UISpriteLocalize : MonoBehaviour {

	public GameObject objJPN;
	public GameObject objENG;


	void OnEnable ()
	{
		// Compares the enum's name, so any non-Japanese language selects the English object.
		if("Japanese"!=Application.systemLanguage.ToString())
		{
			objJPN.SetActive(false);
			objENG.SetActive(true);
		}
		else
		{
			objJPN.SetActive(true);
			objENG.SetActive(false);
		}
	}
}
