/*
 * Types a string into this object's Text one character every 0.01 s when Writeits is called;
 * typeWriter creates this component and calls it. Show is set at the start and typeWriter's
 * counter is reset to 5 on each character. This keeps the box visible while typing and for 5 s
 * after.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class typeText : MonoBehaviour {
    string str;
    Text myt;
    typeWriter tr;
    // Use this for initialization
    void Start ()
    {
        myt = GetComponent<Text>();
        tr = GetComponent<typeWriter>();
    }

    void Update()
    {

    }
    public void Writeits(string x)
    {
        StartCoroutine(writeDown(x  ));
    }
    IEnumerator writeDown(string x)
        {
        GetComponent<typeWriter>().counter = 5;
        GetComponent<typeWriter>().Show = true;
        str = string.Empty;
            for (int i = 0; i < x.Length; ++i)
            {
                // str grows by one character per step, so the Text always shows a prefix of x,
                // ending with all of it.
                str += x[i];

                yield return new WaitForSeconds(0.01f);

                myt.text = str;
            // Resetting the counter each step stops typeWriter from hiding the box partway through
            // a long line.
            tr.counter = 5;
            }
        }
    }
