using UnityEngine;

public class UIFan : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(0, 0, 180*Time.deltaTime);
    }
}
