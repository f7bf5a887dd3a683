/*
 * While an object tagged Player stays inside this trigger, it lowers that object's EngineHeat by
 * 20 per second until the heat is no longer above 40.
 */
using UnityEngine;

public class EngineCooler : MonoBehaviour
{
	RCC_CarControllerV3 mc;
	/// <summary>
	/// Remembers that the player is inside, and keeps mc from being fetched again on a second
	/// entry.
	/// </summary>
	bool once;
	void Start ()
	{
		
	}

	void Update ()
	{
		if (once) {
			if (mc.EngineHeat > 40) {
				mc.EngineHeat -= Time.deltaTime * 20;
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player" && !once) {
			mc = other.GetComponent<RCC_CarControllerV3> ();
			once = true;
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player" && once) {
			once = false;
		}
	}

}
