/*
 * Loads the saved sensitivity, volume, vibration and steering choices and the current quality
 * level into the controls, then makes them interactable after a short realtime delay. Accepted
 * changes go to PlayerPrefs and, when a Player object exists, to its car controller.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Options : MonoBehaviour {
    public Slider sens;
    public Dropdown quality;
    public Dropdown volume;
    public Dropdown vibration;
    public Toggle[] Methods;
	// Use this for initialization
	
	void Awake() {
        // The dropdowns are disabled first so their handlers ignore the change events that the
        // value assignments below raise.
        quality.interactable = false;
        volume.interactable = false;
        vibration.interactable = false;
        sens.value = PlayerPrefs.GetFloat("Sens");
        quality.value = QualitySettings.GetQualityLevel();
        volume.value = PlayerPrefs.GetInt("Vlm");
        vibration.value = PlayerPrefs.GetInt("Vbr");
        // Steer is an index into Methods, so the saved value must lie within the array.
        Methods[PlayerPrefs.GetInt("Steer")].isOn = true;
        StartCoroutine(interTimer());
	}
    public void Methoder(int y)
    {
        // Acts only for the toggle that was just turned on: it keeps that toggle on, turns the
        // others off and saves its index as Steer, so only one toggle stays on.
        if (Methods[y].isOn)
        {
            for (int i = 0; i < Methods.Length; i++)
            {
                if (i == y)
                {
                    Methods[i].isOn = true;
                    PlayerPrefs.SetInt("Steer", i);
                    if (GameObject.FindGameObjectWithTag("Player") != null) GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().SteerMethod(PlayerPrefs.GetInt("Steer"));
                }
                else Methods[i].isOn = false;
            }
        }
        
    }
    IEnumerator interTimer()
    {
        // A realtime wait still runs when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(0.01f);
        quality.interactable = true;
        volume.interactable = true;
        vibration.interactable = true;
        // Only the first three toggles are enabled here, so Methods needs at least three entries.
        Methods[0].interactable = true;
        Methods[1].interactable = true;
        Methods[2].interactable = true;
    }
    // Update is called once per frame
    void Update () {
	}
    public void ChangeSens()
    {
        PlayerPrefs.SetFloat("Sens", sens.value);
    }
    public void ChangeQuality()
    {
        if (quality.IsInteractable())
        {
            QualitySettings.SetQualityLevel(quality.value);
            PlayerPrefs.SetInt("Qlty", quality.value);
            if (GameObject.FindGameObjectWithTag("Player") != null) GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().Qualiter(quality.value);
        }     
    }
    public void ChangeVibration()
    {
        if(vibration.IsInteractable())PlayerPrefs.SetInt("Vbr", vibration.value);
    }
    public void ChangeVolume()
    {
        if (volume.IsInteractable())
        {
            PlayerPrefs.SetInt("Vlm", volume.value);
            // Volume option 1 mutes by pausing the AudioListener, which matches how MainMenu reads
            // Vlm.
            if (volume.value == 1)
            {
                AudioListener.pause = true;
            }
            else AudioListener.pause = false;
        }
    }
}
