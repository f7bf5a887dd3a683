/*
 * Adds a MatChangeScr to every MeshRenderer object in this hierarchy that lacks one. After 10
 * real-time seconds it removes this component and sets this object's layer to 0, leaving
 * children's layers unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TreeMatChanger : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        MeshRenderer[] mrs = GetComponentsInChildren<MeshRenderer>();
		foreach(MeshRenderer mr in mrs)
        {
            if(!mr.gameObject.GetComponent<MatChangeScr>())
            {
                mr.gameObject.AddComponent<MatChangeScr>();
            }
        }
        StartCoroutine(killthis());
    }
    IEnumerator killthis()
    {
        yield return new WaitForSecondsRealtime(10);
        Destroy(GetComponent<TreeMatChanger>());
        gameObject.layer = 0;
    }

}
