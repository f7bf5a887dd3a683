/*
 * When an object tagged Player enters this trigger, it tells GameEngine on the Canvas to finish
 * the stage, and the once flag blocks repeat calls from later entries.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelFinisher : MonoBehaviour {

    private bool once;

	// Use this for initialization
	void Start () {
	}

    void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag == "Player")
        {
            if (!once)
            {
                once = true;
                GameObject.Find("Canvas").GetComponent<GameEngine>().FinishStage();
            }
        }
    }
}
