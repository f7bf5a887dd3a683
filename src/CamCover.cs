/*
 * A component holding only one public flag, work.
 */
using UnityEngine;

public class CamCover : MonoBehaviour {

    public bool work;
}
