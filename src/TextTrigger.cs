/*
 * Shows one dialogue line the first time a Player-tagged collider enters this trigger. It sets the
 * InfoText typeWriter avatar and name for the chosen speaker, then sends LangThis with key s.
 * Start hides this object's own MeshRenderer, if it has one, so the trigger volume is invisible in
 * play.
 */
using UnityEngine;

public class TextTrigger : MonoBehaviour {

    public string s;
    bool once = false;
    public bool Boran;
    public bool Ulvi;
	void Start ()
    {
		if(GetComponent<MeshRenderer>())
        {
            GetComponent<MeshRenderer>().enabled = false;
        }
	}
    private void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag == "Player" && !once)
        {
           
            // Boran wins when both flags are set; with neither set, the Telsiz texture and the
            // Radio name are used.
            if (Boran)
            {
                GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Boran;
                GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Boran: ";
            }
            else if (Ulvi)
            {
                GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Ulvi;
                GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Ulvi: ";
            }
            else
            {
                GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Telsiz;
                GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Radio: ";
            }
            // s is passed as the LangThis argument, so an empty or unknown key goes through
            // unchecked.
            GameObject.Find("InfoText").SendMessage("LangThis", s);

            // Marked only after the message is sent, so each trigger speaks just on its first
            // Player entry.
            once = true;
        }
    }
    // Update is called once per frame
    void Update ()
    {

    }
}
