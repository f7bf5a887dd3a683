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
        GameObject gar = Instantiate(Handlegear, Vector3.zero, Quaternion.identity);
        gar.GetComponent<ImlecKaydirici>().StartPoint = GearStartPos;
        gar.GetComponent<ImlecKaydirici>().TargetPoint = GearEndPos;
        gar.transform.parent = GearStartPos;
        gar.transform.localScale = Vector3.one;
        gar.transform.parent = GearEndPos.transform.parent;
        gar.transform.position =GearStartPos.transform.position;
        gho = gar;
    }
	
	// Update is called once per frame
	void Update ()
    {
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
                once = true;
                ceker.interactable = true;
                GameObject gar = Instantiate(HandleTorq, Vector3.zero, Quaternion.identity);
                gar.GetComponent<ImlecKaydirici>().StartPoint = torqtutostart;
                gar.GetComponent<ImlecKaydirici>().TargetPoint = torqtutotarget;
                gar.transform.parent = torqtutostart;
                gar.transform.localScale = new Vector3(2.692329f, 1, 1);
                gar.transform.parent = torqtutotarget.transform.parent;
                gar.transform.position = torqtutostart.transform.position;
            }
        }
    }

}
