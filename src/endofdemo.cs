/*
 * At start, shows endofdemoobj unless the level_pack_2 pref equals 1, which includes the case
 * where the key is missing.
 */
using UnityEngine;

public class endofdemo : MonoBehaviour
{
	public GameObject endofdemoobj;
	void Start ()
	{
		if (PlayerPrefs.GetInt ("level_pack_2") != 1) {
			endofdemoobj.SetActive (true);
		} else {
			endofdemoobj.SetActive (false);
		}
	}
}
