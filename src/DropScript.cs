using UnityEngine;
using UnityEngine.UI;
public class DropScript : MonoBehaviour
{
	Image iam;
	float Timer,alpher;
	void Start ()
	{
		float xScale = Random.Range (0.8f, 1.4f);
		float yScale = xScale * 1.3f;
		transform.localScale = new Vector3 (yScale, xScale, 1f);
		iam = GetComponent<Image> ();
		Timer = Random.Range (3, 6);
	}

	void Update ()
	{
		if (Timer > 0) {
			if (alpher < 1.9f) {
				alpher += Time.deltaTime;
			} else {
				alpher = 1;
			}
			Timer -= Time.deltaTime;
		} else {
			alpher -= Time.deltaTime;
			if (alpher <= 0) {
				Destroy (gameObject);
			}
		}
		iam.color = new Color (iam.color.r, iam.color.g, iam.color.b, alpher);
	}
}
