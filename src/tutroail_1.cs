/*
 * Runs the first tutorial step. The wrench button, wrench slider and ceker slider start disabled,
 * and a Handlegear handle is spawned from GearStartPos toward GearEndPos. When the Gear slider
 * reaches 3, that handle is destroyed and the Gas object gets buttondikkat. The first
 * Player-tagged entry into this trigger enables ceker and spawns a HandleTorq handle between
 * torqtutostart and torqtutotarget; that handle is not kept in a field.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutroail_1 : MonoBehaviour {

    public Slider Gear;
    public Slider wrench;
    public Slider ceker;
    public Button wrenchb;
    public GameObject Handlegear;
    public GameObject HandleTorq;
    public Transform GearStartPos;
    public Transform GearEndPos;
    public Transform torqtutostart;
    public Transform torqtutotarget;
    GameObject gho;
    bool once;
    void Start ()
    {
        wrenchb.interactable = false;
        wrench.interactable = false;
        ceker.interactable = false;
        GameObject handle = Instantiate(Handlegear, Vector3.zero, Quaternion.identity);
        handle.GetComponent<ImlecKaydirici>().StartPoint = GearStartPos;
        handle.GetComponent<ImlecKaydirici>().TargetPoint = GearEndPos;
        // Unit scale is set while under GearStartPos, so the handle takes that point's world
        // scale. Assigning a parent keeps the world transform, so the later move under
        // GearEndPos's parent keeps it too.
        handle.transform.parent = GearStartPos;
        handle.transform.localScale = Vector3.one;
        handle.transform.parent = GearEndPos.transform.parent;
        handle.transform.position =GearStartPos.transform.position;
        gho = handle;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // gho reads as null once destroyed, so this block, including the Gas marker, runs only
        // once.
        if (Gear.value  == 3 && gho !=null  )
        {
            Destroy(gho);
            if (GameObject.Find("Gas") != null)
            {
                GameObject.Find("Gas").gameObject.AddComponent<buttondikkat>();
            }
        }
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (!once)
            {
                // Enables ceker only on the first Player entry; later entries spawn no further
                // handles.
                once = true;
                ceker.interactable = true;
                GameObject handle = Instantiate(HandleTorq, Vector3.zero, Quaternion.identity);
                handle.GetComponent<ImlecKaydirici>().StartPoint = torqtutostart;
                handle.GetComponent<ImlecKaydirici>().TargetPoint = torqtutotarget;
                handle.transform.parent = torqtutostart;
                // Same parenting pattern as the gear handle, with x stretched to 2.692329 relative
                // to torqtutostart.
                handle.transform.localScale = new Vector3(2.692329f, 1, 1);
                handle.transform.parent = torqtutotarget.transform.parent;
                handle.transform.position = torqtutostart.transform.position;
            }
        }
    }

}
