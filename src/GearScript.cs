/*
 * Applies the gear slider to the Player's car. Each change plays a random gear sound, sends the
 * floored slider value to GearKnob and moves the driver's hand to the gear knob when a driver
 * exists. TimeSkipper is shown only when the slider is at 0, RewardedAds reports Ready, and the
 * ADS pref is not 2. Start applies the slider once, so the car matches it from the first frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearScript : MonoBehaviour {
    RCC_CarControllerV3 myCar;
    public Slider GearSlider;
    IKControl Driver;
    public AudioClip[] GearSounds;
	public GameObject TimeSkipper;
	// Use this for initialization
	void Start () {
        myCar = GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>();
        if (GameObject.FindGameObjectWithTag("Driver") != null)
        {
            Driver = GameObject.FindGameObjectWithTag("Driver").GetComponent<IKControl>();
        }
        ChangeGear();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void ChangeGear()
    {
		// The integer Random.Range excludes its maximum, so any clip in GearSounds can be picked.
		GetComponent<AudioSource>().PlayOneShot(GearSounds[Random.Range(0, GearSounds.Length)]);
        // Slider values are floored, so 2.7 selects gear 2.
        myCar.GearKnob(Mathf.FloorToInt(GearSlider.value));
        if (GameObject.FindGameObjectWithTag("Driver") != null)
        {
            Driver.ChangeGear();
        }
		if (GearSlider.value == 0 && transform.root.gameObject.GetComponent<RewardedAds>().Ready && PlayerPrefs.GetInt ("ADS") != 2) {
			TimeSkipper.SetActive (true);
		} else {
			TimeSkipper.SetActive (false);
		}
    }
}
