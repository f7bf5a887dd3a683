/*
 * Toggles a search for trees near the HookPoint-tagged object, from the F key or TreeSearchButton.
 * A search switches the Canvas Camer selector to 2 and places a Targetter marker under TreePoints
 * for each Tree-tagged object within 25 units and under 75 degrees off the hook's forward. Ending
 * it restores the last selector and sets clean, which empties TreePoints. A press while the Hooker
 * is Connected disconnects instead.
 */
using UnityEngine;

public class TreeHookFinder : MonoBehaviour {
    GameObject TruckHook;
    GameObject[] Trees;
    public GameObject TargetterObj;
    public Transform TreePoints;
    public bool clean;
    public AudioClip OnOff;
    public AudioSource myAudio;
    public bool Searching;
    float timer;
    RCC_CarControllerV3 car;
    // Use this for initialization
    void Start () {
        TruckHook = GameObject.FindGameObjectWithTag("HookPoint");
        // The car controller is read from the hook's root object, so the hook must sit inside the
        // car's hierarchy.
        car = TruckHook.transform.root.gameObject.GetComponent<RCC_CarControllerV3>();
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown("f"))
        {
            TreeSearchButton();
        }
        if (clean)
        {
            if (TreePoints.childCount != 0)
            {
                // Destroy only takes effect at frame end, so one marker goes per frame; n markers
                // take n frames before TreePoints is reactivated.
                Destroy(TreePoints.GetChild(0).gameObject);
            }
            else
            {
                clean = false;
                TreePoints.gameObject.SetActive(true);
            }
        }

        if (Searching)
        {
            if (car.gasInput > 0 && car.speed > 2)
            {
                // timer grows only on frames with gas input and speed above 2, and is never
                // cleared here; only SearchForTrees resets it.
                timer += Time.deltaTime;
            }
            if (timer > 1)
            {
                
                // Once more than a second of driving has built up, the toggle runs again, ending
                // the search or starting a fresh one that resets timer.
                TreeSearchButton();
            }
        }
    }
    public void TreeSearchButton()
    {
        if (!GetComponent<Hooker>().Connected)
        {
            // A new search starts unless the camera target is already HeadSearch with SmoothFollow
            // enabled; that state counts as searching, so the press ends it.
            if (GameObject.Find("Canvas").GetComponent<Camer>().Target != GameObject.Find("Canvas").GetComponent<Camer>().HeadSearch ||
            !Camera.main.gameObject.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled)
            {
                SearchForTrees();
            }
            else
            {
                GameObject.Find("Canvas").GetComponent<Camer>().ActiveSelector(GameObject.Find("Canvas").GetComponent<Camer>().lastState);
                clean = true;
                Searching = false;
            }
        }
        else
        {
            GetComponent<Hooker>().Connected = false;
            if (GameObject.FindGameObjectWithTag("Driver") != null)
                GameObject.FindGameObjectWithTag("Driver").GetComponent<IKControl>().ReleaseCrank();
            Searching = false;
        }
        // The OnOff clip plays on every press, whichever branch ran.
        myAudio.PlayOneShot(OnOff);
    }
    public void SearchForTrees()
    {
        Searching = true;
        timer = 0;
        GameObject.Find("Canvas").GetComponent<Camer>().ActiveSelector(2);
        Trees = GameObject.FindGameObjectsWithTag("Tree");
        for (int i = 0; i < Trees.Length; i++)
        {
            if (Vector3.Distance(Trees[i].transform.position, TruckHook.transform.position) < 25)
            {
                float angle = Vector3.Angle(TruckHook.transform.forward, Trees[i].transform.position - TruckHook.transform.position);
                if (Mathf.Abs(angle) < 75)
                {
                    GameObject go = Instantiate(TargetterObj, Vector3.zero, Quaternion.identity);
                    go.transform.parent = TreePoints;
                    go.GetComponent<Targetter>().WorldObject = Trees[i];
                    go.AddComponent<buttondikkat>();
                }
            }
        }
    }

}
