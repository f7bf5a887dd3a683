/*
 * Spawns one TabelaObjer that follows Path once work is set and timer has run out, giving the copy
 * a reference to this component. Uret resets timer to 2 and clears work, so the next spawn needs
 * work set again (TabelaFoot does this) plus 2 seconds of countdown.
 */
using UnityEngine;

public class Tabela : MonoBehaviour {

	public Transform[] Path;
	public GameObject TabelaObjer;
	public float timer;
	public bool work;
	void Start ()
	{
        
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (work)
		{
            
		    if (timer <= 0)
		    {
		        Uret();
		    }
		    else
		    {
		        timer -= Time.deltaTime;
		    }
        }
		
	}

	public void Uret()
	{
        
	    timer = 2;
	    GameObject Go = Instantiate(TabelaObjer, Vector3.zero, Quaternion.identity);
	    Go.GetComponent<TabelaObj>().myt = this;
	    work = false;
	}

    void OnDrawGizmos()
    {
        iTween.DrawPath(Path);
    }
}
