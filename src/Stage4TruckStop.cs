/*
 * Runs a one-time scene when a Player-tagged collider first enters this trigger. It stops the
 * player car's engine, removes control and attaches a smoke copy to the car. The say coroutine
 * then alternates Ulvi and Boran lines through InfoText using LangThis keys t28 to t32. It
 * finishes by activating this object's first child, 13 seconds after entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stage4TruckStop : MonoBehaviour
{
    /// <summary>
    /// Guards the sequence so it starts only once per instance, because it is never reset.
    /// </summary>
    bool once;
    public GameObject smoke;
    private void OnTriggerEnter(Collider other)
    {
        if (!once)
        {
            if (other.gameObject.tag == "Player")
            {
                once = true;
                GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().KillEngine();
                GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().canControl = false;
                // Unlike the uralsmoke variant, the smoke spawns at the car's current world
                // position and keeps that offset after parenting, so it follows the car from
                // there.
                GameObject go = Instantiate(smoke, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
                go.transform.parent = GameObject.FindGameObjectWithTag("Player").transform;
                GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Ulvi;
                GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Ulvi: ";
                StartCoroutine(say());
            }
        }
    }
    IEnumerator say()
    {
        // Gaps of 1, 2, 2, 2, 2 and then 4 seconds pace the five lines and the final activation.
        yield return new WaitForSeconds(1);
        // Speaker texture and name are switched before each LangThis message, so each line goes
        // out with its own speaker.
        GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Ulvi;
        GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Ulvi: "; GameObject.Find("InfoText").SendMessage("LangThis", "t28");
        yield return new WaitForSeconds(2);
        GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Boran;
        GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Boran: "; GameObject.Find("InfoText").SendMessage("LangThis", "t29");
        yield return new WaitForSeconds(2);
        GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Ulvi;
        GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Ulvi: "; GameObject.Find("InfoText").SendMessage("LangThis", "t30");
        yield return new WaitForSeconds(2);
        GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Boran;
        GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Boran: "; GameObject.Find("InfoText").SendMessage("LangThis", "t31");
        yield return new WaitForSeconds(2);
        GameObject.Find("InfoText").GetComponent<typeWriter>().avatar.texture = GameObject.Find("InfoText").GetComponent<typeWriter>().Ulvi;
        GameObject.Find("InfoText").GetComponent<typeWriter>().Name = "Ulvi: "; GameObject.Find("InfoText").SendMessage("LangThis", "t32");
        yield return new WaitForSeconds(4);
        // Requires a child at index 0, or GetChild throws.
        transform.GetChild(0).gameObject.SetActive(true);
    }
}
