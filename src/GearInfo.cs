/*
 * Writes a one-letter gear label from the Player's car controller each frame. The checks run in
 * order P, R, H, N, then D, and the first match wins.
 */
using UnityEngine;
using UnityEngine.UI;
public class GearInfo : MonoBehaviour
{
	Text txt;
	RCC_CarControllerV3 myc;
	void Start ()
	{
		txt = GetComponent<Text> ();
		myc = GameObject.FindGameObjectWithTag ("Player").GetComponent<RCC_CarControllerV3> ();
	}

	void Update ()
	{
		if (myc.ParkPos) {
			txt.text = "P";
		} else if (myc.reversele) {
			txt.text = "R";
		} else if (myc.applyEngineTorqueToExtraRearWheelColliders) {
			txt.text = "H";
		} else { 
			if (myc.NullPos) {
				txt.text = "N";
			} else {
				// Gears are counted from zero, so currentGear 0 shows "D1".
				txt.text = "D" + (myc.currentGear + 1).ToString ();
			}
		}
	}
}
