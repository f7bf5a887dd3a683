/*
 * At start, sets this Rigidbody's center of mass to Com's local position.
 */
using UnityEngine;

public class CenterofMess : MonoBehaviour
{
	public Transform Com;
	void Start ()
	{
		GetComponent<Rigidbody> ().centerOfMass = Com.localPosition;
	}

	void Update ()
	{
		
	}
}
