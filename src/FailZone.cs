/*
 * An invisible trigger that reports a level failure to the Canvas's GameEngine on the first entry
 * by an object tagged Player.
 */
using UnityEngine;

public class FailZone : MonoBehaviour
{
    /// <summary>
    /// Makes repeated entries do nothing, so LevelFailed runs at most once per zone.
    /// </summary>
    bool once;
    void Start()
    {
        if (GetComponent<MeshRenderer>())
        {
            GetComponent<MeshRenderer>().enabled = false;
        }
    }

    void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag == "Player" && !once)
        {
            once = true;
            GameObject.Find("Canvas").GetComponent<GameEngine>().LevelFailed();
        }
    }
}
