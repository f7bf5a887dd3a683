/*
 * At start, detaches the object tagged Player from its parent.
 */
using UnityEngine;

public class CarFreer : MonoBehaviour
{
    void Start()
    {
        GameObject.FindGameObjectWithTag("Player").transform.parent = null;
    }
    
    void Update()
    {
        
    }
}
