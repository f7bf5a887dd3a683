/*
 * Keeps a UI marker over WorldObject's screen position. It destroys its own GameObject when
 * WorldObject is over 20 units from the HookPoint-tagged object or more than 75 degrees off its
 * forward direction. Connect hands WorldObject to the Canvas Hooker.
 */
using UnityEngine;

public class Targetter : MonoBehaviour {
    public GameObject WorldObject;
    public RectTransform UI_Element;

    private RectTransform CanvasRect;
    private Transform truckHook;
    // Use this for initialization
    void Start () {
        // Takes the root of this object as the canvas and uses its sizeDelta as the canvas size.
        CanvasRect = transform.root.GetComponent<RectTransform>();
        truckHook = GameObject.FindGameObjectWithTag("HookPoint").transform;
    }
	
	// Update is called once per frame
	void Update () {
        if (WorldObject)
        {

            Vector2 Viewport = Camera.main.WorldToViewportPoint(WorldObject.transform.position);
            // Viewport runs 0 to 1 from the bottom-left, so half the canvas size is subtracted to
            // measure from the centre; for example, x 0.75 on an 800-wide canvas gives 600 - 400 =
            // 200.
            Vector2 Vec = new Vector2(Viewport.x * CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x * .5f, Viewport.y * CanvasRect.sizeDelta.y - CanvasRect.sizeDelta.y * .5f);
            UI_Element.anchoredPosition = Vec;
        }

        if (truckHook && WorldObject)
        {
            if (Vector3.Distance(WorldObject.transform.position, truckHook.position) > 20)
            {
                Destroy(gameObject);
            }
            // Vector3.Angle is never negative, so Abs changes nothing; markers past 75 degrees
            // either side are removed.
            float angle = Vector3.Angle(truckHook.transform.forward, WorldObject.transform.position - truckHook.transform.position);
            if (Mathf.Abs(angle) > 75)
            {
                Destroy(gameObject);
            }
        }
    }
    public void Connect()
    {
        GameObject.Find("Canvas").GetComponent<Hooker>().ConnectMe(WorldObject);
    }
}
