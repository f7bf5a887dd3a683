/*
 * ChangeTree replaces a tree with a RigidTree instance under the same parent, with the same local
 * position, rotation and scale. It then destroys the old tree and stores the new instance in
 * BrandTree.
 */
using UnityEngine;

public class TreeChanger : MonoBehaviour {

	public GameObject RigidTree;
	public GameObject BrandTree;
	public void ChangeTree(GameObject currTree)
    {
        Vector3 siza = currTree.transform.localScale;
        Vector3 ppos = currTree.transform.localPosition;
        Vector3 angl = currTree.transform.localEulerAngles;
        Transform parenta = currTree.transform.parent;
        Destroy(currTree.GetComponent<CapsuleCollider>());
        // The scale is written onto the RigidTree reference before instantiating, so the new copy
        // starts with the old tree's scale.
        RigidTree.transform.localScale = siza;
        GameObject Go = Instantiate(RigidTree, currTree.transform.position, Quaternion.identity);
        // Local position and rotation are applied after parenting, so they match the old tree
        // relative to the same parent.
        Go.transform.parent = parenta;
        Go.transform.localPosition = ppos;
        Go.transform.localEulerAngles = angl;
        Destroy(currTree.gameObject);
        BrandTree = Go;
    }

}
