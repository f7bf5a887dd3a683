using UnityEngine;

public class buttondikkat : MonoBehaviour {

    float timer;

	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        float s = 1f + Mathf.Sin(timer * 6f) * 0.1f;
        transform.localScale = new Vector3(s, s, s);
	}
}
