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
        GameObject zzz=Instantiate(speed.gameObject, speed.gameObject.transform.position, Quaternion.identity);
        zzz.transform.parent = speed.transform.parent;
        zzz.transform.localScale = Vector3.one;
        zzz.transform.localEulerAngles = Vector3.zero;
        zzz.transform.localPosition = new Vector3(61f,-510f,0f);
        headMultipler = zzz.GetComponent<Text>();
        headMultipler.fontSize = 140;
        GameObject xxx = Instantiate(speed.gameObject, speed.gameObject.transform.position, Quaternion.identity);
        xxx.transform.parent = speed.transform.parent;
        xxx.transform.localScale = Vector3.one;
        xxx.transform.localEulerAngles = new Vector3(0f,0f,40f);
        xxx.transform.localPosition = new Vector3(599f,-37f,0f);
        xxx.AddComponent<buttondikkat>();
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().dangerText = xxx.GetComponent<Text>();
        xxx.GetComponent<Text>().text = string.Empty;
        xxx.GetComponent<Text>().fontSize = 200;
        xxx.GetComponent<Text>().color = Color.red;
        GameObject kkk = Instantiate(speed.gameObject, speed.gameObject.transform.position, Quaternion.identity);
        kkk.transform.parent = speed.transform.parent;
        kkk.transform.localScale = Vector3.one;
        kkk.transform.localEulerAngles = Vector3.zero;
        kkk.transform.localPosition = new Vector3(1206f, -126f, 0f);
        kkk.GetComponent<Text>().fontSize = 200;
        kkk.GetComponent<Text>().text = string.Empty;
        GameObject.Find("TorqShift").GetComponent<WheelSelector>().ckct = kkk.GetComponent<Text>();
        GameObject.Find("TorqShift").GetComponent<WheelSelector>().ChangeCekerText();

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
        Heat.fillAmount = myc.EngineHeat / 500;
        RPM.fillAmount = myc.engineRPM / myc.maxEngineRPM;
        speed.text=Mathf.FloorToInt(myc.speed).ToString();
        if (!myc.ParkPos)
        {
            headMultipler.text = "+" + (myc.Heater * myc.gasInput).ToString(".0");
            if (fano.activeInHierarchy) fano.SetActive(false);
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
            headMultipler.text = "- 5";
            headMultipler.color = Color.green;
            if (!fano.activeInHierarchy) fano.SetActive(true);
            temper.color = Color.green;
        }
            
	}
}
