/*
 * Sets work on the parent Tabela on each frame a camera is about to render this object, letting
 * the parent spawn again.
 */
using UnityEngine;

public class TabelaFoot : MonoBehaviour {

    Tabela tt;
	// Use this for initialization
	void Start ()
	{
	    tt = transform.parent.gameObject.GetComponent<Tabela>();
	}


    void OnWillRenderObject()
    {
        tt.work = true;
    }
}
