using UnityEngine;

public class TreeDetector : MonoBehaviour {
    bool Once = false;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// On first player contact the tree is handed to TreeChanger, which destroys this object. Once
    /// blocks repeats before that destruction takes effect.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (!Once)
        {
            if (other.gameObject.tag == "Player")
            {
                GameObject.Find("Canvas").GetComponent<TreeChanger>().ChangeTree(this.gameObject);
                Once = true;
            }
        }
    }
}
