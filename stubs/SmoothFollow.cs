// Stand-in for Unity's Standard Assets follow camera (UnityStandardAssets.Utility.SmoothFollow): it puts its
// camera distance behind and height above the target, turned toward it.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        public float distance = 10f, height = 5f;

        void LateUpdate()
        {
            if (!target) return;
            transform.position = target.position - target.forward * distance + Vector3.up * height;
            transform.LookAt(target.position);
        }
    }
}
