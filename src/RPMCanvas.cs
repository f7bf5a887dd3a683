/*
 * Builds the dashboard at startup and refreshes it each frame from the car controller on the root
 * object. Start clones the speed Text three times: one clone for the heat multiplier, one for a
 * danger label given to the Player car as dangerText, and one for a drive label given to the
 * WheelSelector on TorqShift. It also creates two RawImages from GameEngine's FanTexture and
 * TempTexture. Update fills the bars, prints the speed and switches texts and colors between
 * driving and ParkPos.
 */
using UnityEngine;
using UnityEngine.UI;

public class RPMCanvas : MonoBehaviour {
    private RCC_CarControllerV3 myc;
    public Image Heat;
    public Image RPM;
    public Text speed;
    public Text headMultipler;
    private GameObject fano;
    private RawImage temper;
    // Use this for initialization
	void Start () {
        myc = transform.root.gameObject.GetComponent<RCC_CarControllerV3>();
        // Each clone keeps the speed Text's font and style, and its size, rotation and position
        // under the same parent are then set by hand.
        GameObject multiplierObj=Instantiate(speed.gameObject, speed.gameObject.transform.position, Quaternion.identity);
        multiplierObj.transform.parent = speed.transform.parent;
        multiplierObj.transform.localScale = Vector3.one;
        multiplierObj.transform.localEulerAngles = Vector3.zero;
        multiplierObj.transform.localPosition = new Vector3(61f,-510f,0f);
        // The public headMultipler field is overwritten with this clone.
        headMultipler = multiplierObj.GetComponent<Text>();
        headMultipler.fontSize = 140;
        GameObject dangerObj = Instantiate(speed.gameObject, speed.gameObject.transform.position, Quaternion.identity);
        dangerObj.transform.parent = speed.transform.parent;
        dangerObj.transform.localScale = Vector3.one;
        dangerObj.transform.localEulerAngles = new Vector3(0f,0f,40f);
        dangerObj.transform.localPosition = new Vector3(599f,-37f,0f);
        dangerObj.AddComponent<buttondikkat>();
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().dangerText = dangerObj.GetComponent<Text>();
        // The label starts empty, so it shows nothing at first.
        dangerObj.GetComponent<Text>().text = string.Empty;
        dangerObj.GetComponent<Text>().fontSize = 200;
        dangerObj.GetComponent<Text>().color = Color.red;
        GameObject wheelDriveObj = Instantiate(speed.gameObject, speed.gameObject.transform.position, Quaternion.identity);
        wheelDriveObj.transform.parent = speed.transform.parent;
        wheelDriveObj.transform.localScale = Vector3.one;
        wheelDriveObj.transform.localEulerAngles = Vector3.zero;
        wheelDriveObj.transform.localPosition = new Vector3(1206f, -126f, 0f);
        wheelDriveObj.GetComponent<Text>().fontSize = 200;
        wheelDriveObj.GetComponent<Text>().text = string.Empty;
        GameObject.Find("TorqShift").GetComponent<WheelSelector>().ckct = wheelDriveObj.GetComponent<Text>();
        // This is called only after ckct has been assigned, so the method can use the new Text.
        GameObject.Find("TorqShift").GetComponent<WheelSelector>().ChangeCekerText();

        // new GameObject() creates the object at the scene root, and the reparenting below moves
        // it into the dashboard.
        RawImage fan = new GameObject().AddComponent<RawImage>();
        fan.gameObject.AddComponent<UIFan>();
        fan.color = new Color(1f, 1f, 1f, 0.5f);
        fan.transform.parent = speed.transform.parent;
        fan.GetComponent<RawImage>().texture = GameObject.Find("Canvas").GetComponent<GameEngine>().FanTexture;
        fan.transform.localScale = new Vector3(3f, 3f, 3f);
        fan.transform.localEulerAngles = Vector3.zero;
        fan.transform.localPosition = new Vector3(412f,-297f, 0f);
        fano = fan.gameObject;
        RawImage Temper = new GameObject().AddComponent<RawImage>();
        Temper.color =Color.white;
        Temper.transform.parent = speed.transform.parent;
        Temper.GetComponent<RawImage>().texture = GameObject.Find("Canvas").GetComponent<GameEngine>().TempTexture;
        Temper.transform.localScale = new Vector3(2.737487f, 2.737487f, 2.737487f);
        Temper.transform.localEulerAngles = Vector3.zero;
        Temper.transform.localPosition = new Vector3(-285f, -514f, 0f);
        temper = Temper.gameObject.GetComponent<RawImage>();

    }

    // Update is called once per frame
	void Update () {
        // The heat bar uses a fixed scale of 500, the same as Needles, so EngineHeat 250 fills it
        // halfway; the RPM bar fills by engineRPM / maxEngineRPM.
        Heat.fillAmount = myc.EngineHeat / 500;
        RPM.fillAmount = myc.engineRPM / myc.maxEngineRPM;
        speed.text=Mathf.FloorToInt(myc.speed).ToString();
        if (!myc.ParkPos)
        {
            // Shows Heater times gasInput with one decimal, so 2 * 0.75 prints +1.5; the format
            // ".0" drops a leading zero, so 0.5 prints +.5.
            headMultipler.text = "+" + (myc.Heater * myc.gasInput).ToString(".0");
            if (fano.activeInHierarchy) fano.SetActive(false);
            // Red marks the extra-rear-wheel torque flag, and white is shown otherwise.
            if (myc.applyEngineTorqueToExtraRearWheelColliders)
            {
                temper.color = Color.red;
                headMultipler.color = Color.red;
            }
            else
            {
                temper.color = Color.white;
                headMultipler.color = Color.white;
            } 
            
        }
        else
        {
            // In park the text is fixed at "- 5", the fan icon appears and the temperature icon
            // turns green.
            headMultipler.text = "- 5";
            headMultipler.color = Color.green;
            if (!fano.activeInHierarchy) fano.SetActive(true);
            temper.color = Color.green;
        }
            
	}
}
