/*
 * After a random whole 5 to 19 seconds, detaches this object and gives it a Rigidbody so physics
 * moves it, then destroys it 3 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChipScript : MonoBehaviour {

	private float waitTimer;

	// Use this for initialization
	void Start () {
		// The integer overload of Random.Range excludes its maximum, so the wait is 5 to 19 whole
		// seconds.
		waitTimer = Random.Range (5, 20);

		StartCoroutine (killme());
	}
	IEnumerator killme(){
		yield return new WaitForSeconds (waitTimer);
		transform.parent = null;
		gameObject.AddComponent(typeof(Rigidbody));

		yield return new WaitForSeconds (3);
		Destroy (gameObject);
	}
	
}
