/*
 * Turns a gauge needle about Z by a fraction from the car controller on the root object, scaled to
 * MaxAngle.
 */
using UnityEngine;

public class Needles : MonoBehaviour {

    private RCC_CarControllerV3 myc;
    public float MaxAngle;
    public bool RPM;
    public bool KMH;
    public bool Input;
    public bool Heat;

	// Use this for initialization
	void Start () {
        myc = transform.root.gameObject.GetComponent<RCC_CarControllerV3>();
	}

	// Update is called once per frame
	void Update () {
        // Each enabled flag overwrites the angle, so if several are set the last one wins; half of
        // maxEngineRPM with a MaxAngle of 240 gives 120 degrees.
        if(RPM)transform.localEulerAngles = new Vector3(0f,0f,myc.engineRPM/myc.maxEngineRPM*MaxAngle);
        if (KMH) transform.localEulerAngles = new Vector3(0f, 0f, myc.speed / myc.maxspeed * MaxAngle);
        if (Input) transform.localEulerAngles = new Vector3(0f, 0f, myc._gasInput * MaxAngle);
        if(Heat)transform.localEulerAngles = new Vector3(0f, 0f, myc.EngineHeat / 500* MaxAngle);
	}
}
