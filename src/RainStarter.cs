/*
 * Sets WaterEffectEngine's Water flag on the Canvas when the Player enters this trigger and clears
 * it when the Player leaves. The once flag holds the current state, so repeated enters or exits
 * don't repeat the call.
 */
using UnityEngine;

public class RainStarter : MonoBehaviour {

    private bool once;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (!once)
            {
                GameObject.Find("Canvas").GetComponent<WaterEffectEngine>().Water = true;
                once = true;
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (once)
            {
                GameObject.Find("Canvas").GetComponent<WaterEffectEngine>().Water = false;
                once = false;
            }
        }
    }
}
