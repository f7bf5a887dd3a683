// Stand-in for the car-physics asset's controller (RCC_CarControllerV3) as this game extended it: a plain
// drive model of the pedal, gears, engine speed and heat. No wheels and no driving: the truck is moved by the host.
using UnityEngine;
using UnityEngine.UI;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public float gasInput, _gasInput;
    public float speed, maxspeed = 60f;
    public float engineRPM, maxEngineRPM = 4000f, minEngineRPM = 800f;
    public int currentGear;
    public float EngineHeat, Heater = 10f;
    public bool ParkPos, NullPos, reversele, applyEngineTorqueToExtraRearWheelColliders;
    public GameObject DikkatHandle;
    public Text dangerText;
    public bool engineRunning = true;
    public int steerMethod, quality;

    // The gear slider: 0 park, 1 reverse, 2 neutral, 3 drive.
    public void GearKnob(int x)
    {
        ParkPos = x == 0;
        reversele = x == 1;
        NullPos = x == 2;
    }
    public void KillEngine() { engineRunning = false; }
    public void CoolerPremium() { Heater /= 2; }
    public void SteerMethod(int method) { steerMethod = method; }
    public void Qualiter(int level) { quality = level; }

    void Update()
    {
        bool running = engineRunning && canControl;
        _gasInput = running ? gasInput : 0;
        bool driving = !ParkPos && !NullPos;
        speed = Mathf.MoveTowards(speed, running && driving ? _gasInput * maxspeed : 0, 20 * Time.deltaTime);
        engineRPM = Mathf.MoveTowards(engineRPM, running ? minEngineRPM + _gasInput * (maxEngineRPM - minEngineRPM) : 0, 3000 * Time.deltaTime);
        currentGear = Mathf.FloorToInt(Mathf.Clamp(speed / maxspeed * 4, 0, 3));
        if (ParkPos) EngineHeat -= 5 * Time.deltaTime;
        else if (running) EngineHeat += Heater * _gasInput * Time.deltaTime;
        EngineHeat = Mathf.Clamp(EngineHeat, 0, 500);
        if (DikkatHandle) DikkatHandle.SetActive(_gasInput > 0 && (ParkPos || NullPos));
        if (dangerText) dangerText.text = EngineHeat > 450 ? "ENGINE OVERHEATING" : string.Empty;
    }
}
