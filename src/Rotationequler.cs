using UnityEngine;

public class Rotationequler : MonoBehaviour {

    public Transform ornek;

	// Use this for initialization
	void Start () {
	    	
	}
	
	// Update is called once per frame
	void Update () {
        // Copies only the world rotation every frame; position and scale stay independent.
        transform.rotation = ornek.rotation;
	}
}
