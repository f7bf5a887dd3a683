/*
 * Fades this object's material alpha from 1 toward 0.2 each frame. After nine seconds it restores
 * full alpha, moves the object to layer 0 and removes this component.
 */
using UnityEngine;
using System.Collections;

public class MatChangeScr : MonoBehaviour {

    private Material StabilMaterial;
    private Material TempMaterial;
    private float TS;

	// Use this for initialization
	void Start () {
        StabilMaterial =GetComponent<MeshRenderer>().material;
        TempMaterial = StabilMaterial;
        GetComponent<MeshRenderer>().material=TempMaterial;
        TS = 1;
        StartCoroutine(DieThis());
	}

	// Update is called once per frame
	void Update () {
        // Lerp with factor deltaTime*5 closes the gap exponentially; at 60 fps each frame moves TS
        // about 8% of the remaining way to 0.2.
        TS = Mathf.Lerp(TS, 0.2f, Time.deltaTime*5);
        TempMaterial.color = new Color(TempMaterial.color.r, TempMaterial.color.g, TempMaterial.color.b, TS);
	}
    IEnumerator DieThis()
    {
        yield return new WaitForSeconds(9f);
        StabilMaterial.color = new Color(TempMaterial.color.r, TempMaterial.color.g, TempMaterial.color.b, 1f);
        GetComponent<MeshRenderer>().material = StabilMaterial;
        gameObject.layer = 0;
        Destroy(GetComponent<MatChangeScr>());
    }
}
