/*
 * Applies engine torque to the Player truck's extra rear wheels only when the slider reads exactly
 * 1, showing "6x6", and otherwise shows "6x4".
 */
using UnityEngine;
using UnityEngine.UI;

public class WheelSelector : MonoBehaviour {

    public Text ckct;

    public void ChangeCekerText()
    {
        RCC_CarControllerV3 myc = GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>();
        myc.applyEngineTorqueToExtraRearWheelColliders = GetComponent<Slider>().value == 1;
        if (myc.applyEngineTorqueToExtraRearWheelColliders) ckct.text = "6x6";
        else ckct.text = "6x4";
    }
}
