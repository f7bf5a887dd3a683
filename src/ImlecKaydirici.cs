/*
 * Moves this object toward TargetPoint at speed units per second each frame and, once it is within
 * 0.03 units, snaps it back to StartPoint, so it repeats the same path.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImlecKaydirici : MonoBehaviour
{

    public Transform TargetPoint;
    public Transform StartPoint;
    public float speed;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(transform.position, TargetPoint.position) > 0.03f)
            transform.position = Vector3.MoveTowards(transform.position, TargetPoint.position, Time.deltaTime * speed);
        else transform.position = StartPoint.position;
    }

}
