/*
 * Follows its Tabela's Path over 5 seconds, looking 1% ahead, and destroys itself at 97% (about
 * 4.85 s).
 */
using UnityEngine;

public class TabelaObj : MonoBehaviour {

	public Tabela myt ;
	public float percent;
	void Update ()
	{
		percent += Time.deltaTime / 5;
		if (percent >= 0.97f)
		{
			Destroy(gameObject);
		}
		transform.position = iTween.PointOnPath(myt.Path,percent);
		transform.LookAt(iTween.PointOnPath(myt.Path,percent+0.01f));
	}
}
