/*
 * Localises a UI Text on start. After a random real-time delay of 0.1 to 0.5 s, it picks a font
 * from InfoText's fontShow by its font string. It then sends InfoText this GameObject (Objer) and
 * this object's name (Langme). Corrected replaces the Text contents with whatever string it
 * receives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TranslateME : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(translate());
    }

    IEnumerator translate()
    {
        // Uses real time, so the delay still ends while Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(Random.Range(0.1f, 0.5f));
        // English and Turkish both use offroad; any other font value uses bebas.
        if (GameObject.Find("InfoText").GetComponent<fontShow>().font != "English")
        {
            if (GameObject.Find("InfoText").GetComponent<fontShow>().font != "Turkish")
            {
                GetComponent<Text>().font = GameObject.Find("InfoText").GetComponent<fontShow>().bebas;
            }
            else
            {
                GetComponent<Text>().font = GameObject.Find("InfoText").GetComponent<fontShow>().offroad;
            }
        }
        else
        {
            GetComponent<Text>().font = GameObject.Find("InfoText").GetComponent<fontShow>().offroad;
        }
        GameObject.Find("InfoText").SendMessage("Objer", this.gameObject);
        GameObject.Find("InfoText").SendMessage("Langme", gameObject.name);
        // Overflow on both axes lets a longer translated string spill past the rect instead of
        // being cut.
        GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Overflow;
        GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow;
    }
    void Corrected(string s)
    {
        GetComponent<Text>().text = s;
    }

}
