/*
 * Randomly sizes a UI image and fades it in during a random 3 to 5 second hold, then fades it out
 * and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
public class DropScript : MonoBehaviour
{
	Image image;
	float Timer,alpha;
	void Start ()
	{
		float xScale = Random.Range (0.8f, 1.4f);
		float yScale = xScale * 1.3f;
		// The x scale gets the larger value, 1.3 times y. For example, a pick of 1.0 gives an x of
		// 1.3 and a y of 1.0.
		transform.localScale = new Vector3 (yScale, xScale, 1f);
		image = GetComponent<Image> ();
		Timer = Random.Range (3, 6);
	}

	void Update ()
	{
		if (Timer > 0) {
			if (alpha < 1.9f) {
				alpha += Time.deltaTime;
			} else {
				alpha = 1;
			}
			Timer -= Time.deltaTime;
		} else {
			alpha -= Time.deltaTime;
			// Destruction waits until alpha has fallen to zero, so the fade-out time equals the
			// alpha reached during the hold.
			if (alpha <= 0) {
				Destroy (gameObject);
			}
		}
		image.color = new Color (image.color.r, image.color.g, image.color.b, alpha);
	}
}
