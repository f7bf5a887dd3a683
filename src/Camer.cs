/*
 * Drives a camera rig that moves CamObj toward one of several anchors found by name at start. In
 * follow modes (0, 1, 2) the main camera runs SmoothFollow with a set distance and height. In mode
 * 3 the camera sits under CamRotator, and CamObj is attached to the driver's head or to a spare
 * object. Each frame CamObj eases toward Target. A mouse drag between StartCounting and StopCount
 * turns CamRotator, and three seconds after release the turn eases back to straight ahead.
 * CamChanger steps through the modes, and ActiveSelector applies one.
 */
using UnityEngine;

public class Camer : MonoBehaviour
{
    /// <summary>
    /// Only CamSol is read for its parent, so follow modes put CamObj back under that parent.
    /// </summary>
    public Transform HeadSearch, CamSol, CamTop, CamObj, Target, DriverHead;
	public Transform CamRotator;
	/// <summary>
	/// Records the last mode set, except mode 2, so callers can restore the previous view with
	/// ActiveSelector(lastState).
	/// </summary>
	public int lastState;
    void Start()
    {
		CamObj = GameObject.Find ("CamObj").transform;
		Camera.main.gameObject.AddComponent<CamCover> ();
		Camera.main.gameObject.AddComponent<CamCaster> ();
		HeadSearch = GameObject.Find ("CamSearchPos").transform;
        CamSol = GameObject.Find("CamSolPos").transform;
        CamTop = GameObject.Find("CamHeadPos").transform;
        // CamTop starts at the HeadSearch pose, so the CamTop view begins where the search view
        // is.
        CamTop.position = HeadSearch.position;
        CamTop.rotation = HeadSearch.rotation;
        if (GameObject.FindGameObjectWithTag("Driver") != null) {
            DriverHead = GameObject.Find ("DriverHeadCamera").transform;
        }
		// CamRotator must be the first child of CamObj, because GetChild(0) throws if CamObj has
		// no children.
		CamRotator = CamObj.GetChild (0).transform;
		ActiveSelector (0);
		// This empty object is the mode-3 anchor used when there is no active driver head. It sits
		// 0.4 units below the head, or at CamTop, under that object's root.
		headyedek = new GameObject ();
		headyedek.transform.parent = (DriverHead ? DriverHead : CamTop).root;
		headyedek.transform.position = DriverHead ? DriverHead.position - Vector3.up * 0.4f : CamTop.position;
		headyedek.transform.localEulerAngles = Vector3.zero;
		// smooth must already be assigned, because these lines write to it. They also replace the
		// zero distance and height that ActiveSelector(0) applied above, before these values were
		// set.
		startdist = 2.35f;
		startheight = 1.38f;
		smooth.distance = startdist;
		smooth.height = startheight;
    }
	Vector3 startPos;
	bool Clicked;
	float Counter;
	GameObject headyedek;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("x"))
        {
            ActiveSelector(3);
        }
        if (Target)
        {
            // Eases at a rate of deltaTime*5 and snaps once within 0.05 units, so CamObj settles
            // exactly on Target. Rotation does the same with a 3 degree snap.
            if (Vector3.Distance(Target.position, CamObj.position) > 0.05f)
            {
                CamObj.position = Vector3.Lerp(CamObj.position, Target.position, Time.deltaTime * 5);
            }
            else
            {
                CamObj.position = Target.position;
            }
			if (Vector3.Angle (Target.forward, CamObj.forward) > 3f) {
				CamObj.rotation = Quaternion.Lerp (CamObj.rotation, Target.rotation, Time.deltaTime * 10);
			} else {
				CamObj.rotation = Target.rotation;
			}
        }
		if (Clicked) {
			// temp is the mouse movement since the last frame, with its sign reversed. Its x,
			// scaled by deltaTime, is added to the yaw.
			Vector3 temp = startPos - Input.mousePosition;
			if (lastState != 3) {
				CamRotator.localEulerAngles = new Vector3 (0, CamRotator.localEulerAngles.y + temp.x * Time.deltaTime, 0);
			} else {
				float a = CamRotator.localEulerAngles.y + temp.x * Time.deltaTime;
				// Euler angles read back in the range 0 to 360, so a left turn appears near 360.
				// For example, 322 becomes 325, 38 becomes 35 and -3 becomes -1, while values from
				// 40 to 320 pass unchanged.
				if (a < 360 && a > 320) {
					a = Mathf.Clamp (a, 325, 360);
				} else if (a < 40) {
					a = Mathf.Clamp (a, -1, 35);
				}
				CamRotator.localEulerAngles = new Vector3 (0, a, 0);
			}
			// The baseline moves to the current mouse position, so the next frame adds only new
			// movement.
			startPos = Input.mousePosition;
		} else if (Counter > 0) {
			Counter -= Time.deltaTime;
		} else {
			if (CamRotator.localEulerAngles.y != 0) {
				// The return goes to whichever of 0 or 360 is nearer, at 40 degrees per second.
				// For example, 350 moves toward 360 instead of turning back through 180.
				if (CamRotator.localEulerAngles.y <= 180) {
					CamRotator.localEulerAngles = Vector3.MoveTowards (CamRotator.localEulerAngles, Vector3.zero, Time.deltaTime * 40f);
				} else {
					CamRotator.localEulerAngles = Vector3.MoveTowards (CamRotator.localEulerAngles, new Vector3 (0, 360, 0), Time.deltaTime * 40f);
				}
			}
		}
    }
	public void StartCounting(){
		startPos = Input.mousePosition;
		Clicked = true;
		Counter = 3f;
	}
	public void StopCount(){
		Clicked = false;
	}
    /// <summary>
    /// Turns CamCover off first; only mode 0 turns it back on. The cycle runs CamSol to mode 1,
    /// CamTop to mode 3, and a null target with SmoothFollow off to mode 0. A HeadSearch target
    /// changes nothing else.
    /// </summary>
    public void CamChanger()
    {
		Camera.main.gameObject.GetComponent<CamCover>().work= false;
        if (Target != HeadSearch)
        {
            if (Target == CamSol)
            {
                ActiveSelector(1);
            }
            else if (Target == CamTop)
            {
                ActiveSelector(3);
            }
            else
            {
                if (!Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled) {
                    
                    ActiveSelector(0);
                }
            }
        }
    }

    public void ActiveSelector(int x)
    {
        // Every mode except 3 turns SmoothFollow back on, unparents the camera and returns CamObj
        // under CamSol's parent, which undoes the mode-3 setup.
        if (x != 3) {
            Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = true;
            Camera.main.transform.SetParent(null);
			CamObj.transform.SetParent(CamSol.parent);
        }
        if (x != 2) {
            lastState = x;
        }

        if (x == 0)
        {
            Target = CamSol;
			Camera.main.gameObject.GetComponent<CamCover>().work = true;
			smooth.distance = startdist;
			smooth.height = startheight;
        }
        if (x == 1)
        {
            Target = CamTop;
			smooth.distance = 1.5f;
			smooth.height = 0.5f;
        }
        if (x == 2)
        {
            Target = HeadSearch;
			smooth.distance = 1.5f;
			smooth.height = 0.5f;
        }
        if (x == 3)
        {
            // A null Target stops the easing in Update, so CamObj stays on its new parent at a
            // zero local pose.
            Target = null;
			Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;
			Camera.main.transform.SetParent(CamRotator);
			Camera.main.transform.localPosition = Vector3.zero;
			Camera.main.transform.localEulerAngles = Vector3.zero;
			// The driver head is used only while it is active in the hierarchy; otherwise the
			// spare anchor made in Start is used.
			if (DriverHead && DriverHead.gameObject.activeInHierarchy) {
                CamObj.transform.SetParent(DriverHead);
                CamObj.transform.localPosition = Vector3.zero;
				CamObj.transform.localEulerAngles = Vector3.zero;
			} else {
				CamObj.transform.SetParent(headyedek.transform);
				CamObj.transform.localPosition = Vector3.zero;
				CamObj.transform.localEulerAngles = Vector3.zero;
			}
        }
    }
    public UnityStandardAssets.Utility.SmoothFollow smooth;
    float startdist;
	float startheight;
}
