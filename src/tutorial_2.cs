/*
 * Runs a tutorial step. The wrench button and slider stay disabled until a Player-tagged collider
 * first enters this trigger. After that, the wrench button carries a buttondikkat component while
 * the Hooker is not Connected and the searcher is not Searching. Once connected, a HookObj handle
 * is spawned from objStart toward objTarget. When the slider reaches 1, the Gas object gets
 * buttondikkat, Level2 is stored as 0, and the handle and this object are destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorial_2 : MonoBehaviour {

    public Button wrenchb;
    public Slider wrenchs;
    bool once;
    public Hooker hook;
    public TreeHookFinder searcher;
    public GameObject HookObj;
    GameObject hooker;
    public Transform objStart;
    public Transform objTarget;
    void Start ()
    {
        wrenchb.interactable = false;
        wrenchs.interactable = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Before the trigger, once is false, so the else branch runs every frame.
        if (once && !hook.Connected && !searcher.Searching)
        {
            if (wrenchb.gameObject.GetComponent<buttondikkat>() == null)
            {
                wrenchb.gameObject.AddComponent<buttondikkat>();
            }
        }
        else
        {
            if (wrenchb.GetComponent<buttondikkat>() != null)
            {
                Destroy(wrenchb.GetComponent<buttondikkat>());
                // Restores unit scale on the button whenever the marker component is taken off.
                wrenchb.transform.localScale = Vector3.one;
            }
            // hooker stays set after spawning, so only one handle is created per connection.
            if (hook.Connected && hooker == null)
            {
                kaydirmaCagir();
            }
            // The slider must equal exactly 1 for the step to finish.
            if (wrenchs.value == 1)
            {
                if (GameObject.Find("Gas") != null)
                {
                    GameObject.Find("Gas").gameObject.AddComponent<buttondikkat>();
                }
                PlayerPrefs.SetInt("Level2", 0);
                Destroy(hooker.gameObject);
                Destroy(gameObject);
            }
        }

        
    }
    void kaydirmaCagir()
    {
        GameObject handle = Instantiate(HookObj, Vector3.zero, Quaternion.identity);
        handle.GetComponent<ImlecKaydirici>().StartPoint = objStart;
        handle.GetComponent<ImlecKaydirici>().TargetPoint = objTarget;
        handle.transform.parent = objTarget.transform.parent;
        // The fixed scale is applied after parenting, so it is relative to objTarget's parent.
        handle.transform.localScale = new Vector3(2.289565f, 2.28957f, 2.28957f);
        handle.transform.position = objStart.transform.position;
        hooker = handle;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (!once)
            {
                once = true;
                wrenchb.interactable = true;
                wrenchs.interactable = true;
                
            }
        }
    }

}
