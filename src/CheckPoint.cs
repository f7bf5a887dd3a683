/*
 * When the Player-tagged object enters the trigger, its position is saved under PPX, PPY and PPZ.
 * On Start, a CheckPoint flag of 1 moves the Player back there once and resets the flag to 0; any
 * other value deletes the saved coordinates.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {

	void Start ()
    {
        if (PlayerPrefs.GetInt("CheckPoint") == 1)
        {
            GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(PlayerPrefs.GetFloat("PPX"), PlayerPrefs.GetFloat("PPY"), PlayerPrefs.GetFloat("PPZ"));
            PlayerPrefs.SetInt("CheckPoint", 0);
        }
        else
        {
            PlayerPrefs.DeleteKey("PPX");
            PlayerPrefs.DeleteKey("PPY");
            PlayerPrefs.DeleteKey("PPZ");
        }
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PlayerPrefs.SetFloat("PPX", other.transform.position.x);
            PlayerPrefs.SetFloat("PPY", other.transform.position.y);
            PlayerPrefs.SetFloat("PPZ", other.transform.position.z);
        }
    }
}
