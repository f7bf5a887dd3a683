/*
 * Runs a one-time roadside scene when a Player-tagged collider first enters this trigger. It kills
 * the player car's engine, takes away control, attaches a uralsmoke copy to the car and sets the
 * InfoText typeWriter to the Ulvi speaker. The say coroutine then alternates Ulvi and Boran lines
 * by sending LangThis with keys t80 to t84 to InfoText. After a final pause it activates this
 * object's first child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stage16TruckStop : MonoBehaviour
{
    /// <summary>
    /// Set on the first Player entry and never cleared, so later entries do nothing, even after the
    /// dialogue has finished.
    /// </summary>
    bool once;
    public GameObject uralsmoke;
    private void OnTriggerEnter(Collider other)
    {
        if (!once)
        {
            if (other.gameObject.tag== "Player")
            {
                once = true;
                GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().KillEngine();
                GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().canControl=false;
                GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Ulvi;
                GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Ulvi: ";
                // The smoke is spawned at the world origin, then parented and given a zero local
                // position, so it sits exactly on the player's pivot and moves with the car.
                GameObject go = Instantiate(uralsmoke, Vector3.zero, Quaternion.identity);
                go.transform.parent = GameObject.FindGameObjectWithTag("Player").transform;
                go.transform.localPosition = Vector3.zero;
                StartCoroutine(say());
            }
        }
    }
    IEnumerator say()
    {
        // The waits add up to 1+2+2+2+2+4 = 13 seconds from the trigger to the child activation.
        yield return new WaitForSeconds(1);
        // Avatar and name are set before each LangThis message, so the typeWriter holds the
        // matching speaker when the line arrives.
        GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Ulvi;
        GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Ulvi: "; GameObject.Find("InfoText").SendMessage("LangThis", "t80");
        yield return new WaitForSeconds(2);
        GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Boran;
        GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Boran: "; GameObject.Find("InfoText").SendMessage("LangThis", "t81");
        yield return new WaitForSeconds(2);
        GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Ulvi;
        GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Ulvi: "; GameObject.Find("InfoText").SendMessage("LangThis", "t82");
        yield return new WaitForSeconds(2);
        GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Boran;
        GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Boran: "; GameObject.Find("InfoText").SendMessage("LangThis", "t83");
        yield return new WaitForSeconds(2);
        GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Ulvi;
        GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Ulvi: "; GameObject.Find("InfoText").SendMessage("LangThis", "t84");
        yield return new WaitForSeconds(4);
        // This object must have at least one child, or GetChild(0) throws.
        transform.GetChild(0).gameObject.SetActive(true);
    }
}
