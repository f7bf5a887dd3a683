/*
 * Attaches itself to the Player object at startup with its own AudioSource and plays a random clip
 * when PlaySound is called: 2 picks from Woods, and any other value picks from Stones.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour {
    public AudioClip[] Woods;
    public AudioClip[] Stones;
	// Use this for initialization
	void Start () {
        transform.parent = GameObject.FindGameObjectWithTag("Player").transform;
        transform.position = Vector3.zero;
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = 1;
        // A spatialBlend of 0 makes the source 2D, so its volume does not fall off with distance.
        source.spatialBlend = 0;
        source.loop = false;
        source.playOnAwake = false;


	}

    public void PlaySound(int x)
    {
        if (x == 2)
        {
            GetComponent<AudioSource>().PlayOneShot(Woods[Random.Range(0, Woods.Length)]);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Stones[Random.Range(0, Stones.Length)]);
            

        }
    }
}
