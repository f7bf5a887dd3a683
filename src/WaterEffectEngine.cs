/*
 * While Water is on, puts a copy of Drop under this UI element every 0.2 to 0.6 seconds at a
 * random offset within half its size each way, so a 200 by 100 element gives x in ±100 and y in
 * ±50.
 */
using UnityEngine;

public class WaterEffectEngine : MonoBehaviour {

    public bool Water;
    public GameObject Drop;
    float timer;

	// Update is called once per frame
	void Update () {
        if (Water)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                timer = Random.Range(0.2f, 0.6f);
                Vector2 size = GetComponent<RectTransform>().sizeDelta;
                GameObject go = Instantiate(Drop, Vector3.zero, Quaternion.identity);
                go.transform.SetParent(transform, false);
                go.GetComponent<RectTransform>().anchoredPosition = new Vector2(Random.Range(-0.5f, 0.5f) * size.x, Random.Range(-0.5f, 0.5f) * size.y);
            }
        }
	}
}
