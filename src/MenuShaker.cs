/*
 * Keeps switching the HingeJoint motor on and off at random intervals of 0.01 to 0.02 seconds to
 * shake the object, and the shake flag stops Update from starting a new coroutine while one is
 * running.
 */
using UnityEngine;
using System.Collections;

public class MenuShaker : MonoBehaviour {

    private HingeJoint mh;
    private bool shake;
	// Use this for initialization
	void Start () {
        mh = GetComponent<HingeJoint>();
	}

	// Update is called once per frame
	void Update () {
        if (!shake)salla();
	}
    void salla()
    {
        StartCoroutine(zarlari());
    }
    IEnumerator zarlari()
    {
        shake = true;
        mh.useMotor = true;
        yield return new WaitForSeconds(Random.Range(0.01f, 0.02f));
        mh.useMotor = false;
        yield return new WaitForSeconds(Random.Range(0.01f, 0.02f));
        shake = false;
    }
}
