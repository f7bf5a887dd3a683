/*
 * Runs a winch between the hook on the truck and a tree. ConnectMe starts the link, and after 0.3
 * seconds it sets Tree, Trunk and Connected. While connected, each frame pulls the truck and the
 * trunk toward each other, draws the cable and plays the engine sound. The link breaks when the
 * points get too close, too far apart or too far off the hook's forward direction. While not
 * connected, the line collapses, the power slider resets to 0, the wrench hides and the sound
 * stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Hooker : MonoBehaviour {

    Transform Hook, Tree;
    public bool Connected;
    public float Force;
    public float Multipler;
    public Slider Power;
    Rigidbody Truck, Trunk;
    LineRenderer myline;
    AudioSource myAudio;
    public AudioClip engineSound;
    public GameObject Wrench;
	void Start () {
        Hook = GameObject.FindGameObjectWithTag("HookPoint").transform;
        myAudio = Hook.GetComponent<AudioSource>();
        myAudio.spatialBlend = 0;
        myAudio.clip = engineSound;
        // The truck body is the Rigidbody on the hook's root object.
        Truck = Hook.transform.root.gameObject.GetComponent<Rigidbody>();
        myline = GetComponent<LineRenderer>();
        Wrench = GameObject.Find("Wrench");
    }
    
	// Update is called once per frame
	void Update () {
        Multipler = Power.value;
		if(Connected)
        {
            if(!Wrench.activeInHierarchy)
            {
                Wrench.SetActive(true);
            }
            if(!myAudio.isPlaying)
            {
                myAudio.Play();
            }
            // Pitch rises with power. A slider value of 5 gives a pitch of 1.5.
            myAudio.pitch = 1 + (Power.value / 10);
            // The force uses the raw offset, not a unit vector, so the pull grows with distance.
            // At 10 units apart it is 10 × Force × Multipler × deltaTime.
            Truck.AddForceAtPosition((Tree.position - Hook.position) * Force * Multipler * Time.deltaTime, Hook.position);
            // The pull on the trunk acts 5 units above the tree position, which gives it leverage
            // to tip over.
            Trunk.AddForceAtPosition((Hook.position - Tree.position) * Force * Multipler * Time.deltaTime, Tree.position + Vector3.up * 5f);
            myline.SetPosition(0, Hook.position);
            myline.SetPosition(1, Tree.position);
            float dist = Vector3.Distance(Hook.transform.position, Tree.position);
            // The link drops under 3 or over 25 units, and the driver's hand leaves the crank.
            if(dist< 3 || dist > 25)
            {
                Connected = false;
                if (GameObject.FindGameObjectWithTag("Driver") != null)
                {
                    GameObject.FindGameObjectWithTag("Driver").GetComponent<IKControl>().ReleaseCrank();
                }
            }
            // The link also drops when the tree is more than 75 degrees from the hook's forward
            // direction.
            float aci = Vector3.Angle(Hook.transform.forward, Tree.transform.position-Hook.transform.position);
            if(Mathf.Abs(aci)> 75)
            {
                Connected = false;
                if (GameObject.FindGameObjectWithTag("Driver") != null)
                {
                    GameObject.FindGameObjectWithTag("Driver").GetComponent<IKControl>().ReleaseCrank();
                }
            }
            
        }
        else
        {
            myline.SetPosition(0, Vector3.zero);
            myline.SetPosition(1, Vector3.zero);
            Power.value = 0;
            if(Wrench.activeInHierarchy)
            {
                Wrench.SetActive(false);
            }
            if(myAudio.isPlaying)
            {
                myAudio.Stop();
            }
        }
	}
    public void ConnectMe(GameObject tre)
    {
        if (GameObject.FindGameObjectWithTag("Driver") != null)
        {
            GameObject.FindGameObjectWithTag("Driver").GetComponent<IKControl>().HoldCrank();
        }
         // Clears the camera target and reapplies the last recorded camera mode.
         GameObject.Find("Canvas").GetComponent<Camer>().Target = null;
        GameObject.Find("Canvas").GetComponent<Camer>().ActiveSelector(GameObject.Find("Canvas").GetComponent<Camer>().lastState);

        GetComponent<TreeChanger>().ChangeTree(tre);

        GetComponent<TreeHookFinder>().TreePoints.gameObject.SetActive(false);
        StartCoroutine(wait());
        
    }
    IEnumerator wait()
    {
        // Connected is set last, so Update does not read Tree or Trunk before they are assigned.
        // Trunk must be a Rigidbody on the first child of BrandTree.
        yield return new WaitForSeconds(0.3f);
        Tree = this.GetComponent<TreeChanger>().BrandTree.transform;
        Trunk = Tree.transform.GetChild(0).gameObject.GetComponent<Rigidbody>();
        this.GetComponent<TreeHookFinder>().clean = true;
        this.GetComponent<TreeHookFinder>().Searching = false;
        Connected = true;
    }
}
