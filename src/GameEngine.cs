/*
 * Controls the level from the Canvas. Start loads the saved stage, shows only that stage's object,
 * spawns the gear handle and applies the saved audio pause. LevelFailed and FinishStage open the
 * menu as a result panel that MenuToggle cannot close. Opening the menu sets Time.timeScale to 0,
 * so result timing uses real time. Progress is kept in PlayerPrefs as "Level"+n. Scene changes go
 * through the scene named Loading, after the LoadLevel key is stored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class GameEngine : MonoBehaviour
{
    public GameObject Handlegear;
    public Transform GearStartPos, GearEndPos;
    public GameObject[] Trucks;
    public bool ManuelStage;
    public GameObject[] Stages;
    public GameObject Menu, NextLevel, ResumeLevel, Options, FailedObj, PassedObj;
    public int MaxStage;
    public int Stage, LevelNo;
    bool cantclose;
    public int[] prices;
    public int dmgpen, timepen;
    public Text pricet, dmgt, timet, totalt;
    public GameObject finTexts;

	public Texture FanTexture;
	public GameObject reloadObj;
	public Texture TempTexture;
    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 for a missing key, so a first run plays stage 0.
        Stage = PlayerPrefs.GetInt("Stage");
        PlayerPrefs.SetInt("PlayedLastlevel", Application.loadedLevel);
        Time.timeScale = 1;
        if (!ManuelStage)
        {
            // Only the element at index Stage is activated. If Stage is past the end, none are
            // active.
            for (int i = 0; i < Stages.Length; i++)
            {
                if (Stage != i)
                {
                    Stages[i].SetActive(false);
                }
                else
                {
                    Stages[i].SetActive(true);
                }
            }
        }

        // The handle is placed at GearStartPos under GearEndPos's parent, given to the Player's
        // car controller, and then hidden.
        GameObject tempHandle = Instantiate(Handlegear, Vector3.zero, Quaternion.identity);
        tempHandle.GetComponent<ImlecKaydirici>().StartPoint = GearStartPos;
        tempHandle.GetComponent<ImlecKaydirici>().TargetPoint = GearEndPos;

        tempHandle.transform.parent = GearEndPos.transform.parent;
        tempHandle.transform.localScale = new Vector3(6.860817f, 0.7632764f, 3.03127f);
        tempHandle.transform.position = GearStartPos.transform.position;

        GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().DikkatHandle = tempHandle;
        tempHandle.SetActive(false);
		// A saved Vlm of 1 pauses all audio through the AudioListener.
		if (PlayerPrefs.GetInt ("Vlm") == 1) {
			AudioListener.pause = true;
		} else {
			AudioListener.pause=false;
		}
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("n"))
        {
            FinishStage();
        }
    }
    /// <summary>
    /// A failure after the passed panel appears is ignored. Otherwise the panel opens 2 scaled
    /// seconds later, so it waits while the game is paused.
    /// </summary>
    public void LevelFailed()
    {
        if (!PassedObj.activeInHierarchy)
        {
            StartCoroutine(failTimer());
        }
    }
    IEnumerator failTimer()
    {
        yield return new WaitForSeconds(2);
        // cantclose is set before MenuToggle so the menu opens and later toggles cannot close it.
        cantclose = true;
        FailedObj.SetActive(true);
        ResumeLevel.SetActive(false);
        MenuToggle();
    }
    public void Restart()
    {
        Application.LoadLevel("Loading");
    }
    public void ReturnToMenu()
    {
        PlayerPrefs.SetInt("LoadLevel", 1);
        Application.LoadLevel("Loading");
    }
    public void OptionsTogge()
    {
        if (Options.activeInHierarchy)
        {
            Options.SetActive(false);
        }
        else
        {
            Options.SetActive(true);
        }
    }
    public void MenuToggle()
    {
        if (Menu.activeInHierarchy)
        {
            // The menu closes and time resumes only when no result panel has locked it.
            if (!cantclose)
            {
                Menu.SetActive(false);
                Options.SetActive(false);
                Time.timeScale = 1;
            }
        }
        else
        {
            Menu.SetActive(true);
            Time.timeScale = 0;
            // The reload button appears only if a PPX key has been saved.
            if (PlayerPrefs.HasKey("PPX"))
            {
                reloadObj.SetActive(true);
            }
            else
            {
                reloadObj.SetActive(false);
            }
        }
    }
	public void ReloadCheckpoint(){
		PlayerPrefs.SetInt ("CheckPoint", 1);
		GetComponent<CallAndShowInterstitial> ().RequestReklam (0);
	}
    public void FinishStage()
    {
        // Finishing is refused once the failed panel is showing, so a level cannot be both failed
        // and passed.
        if (!FailedObj.activeInHierarchy)
        {
            ResumeLevel.SetActive(false);
			reloadObj.SetActive (false);
            cantclose = true;
            MenuToggle();
            // LevelNo is the scene's build index minus one. For example, index 3 gives the key
            // "Level2".
            LevelNo = Application.loadedLevel - 1;
            if (Stage + 1 < MaxStage)
            {
                // Keeps the highest stage reached. If 4 is stored and stage 1 is finished, 2 is
                // lower, so 4 stays.
                if (PlayerPrefs.GetInt("Level" + LevelNo.ToString()) < Stage + 1)
                {
                    PlayerPrefs.SetInt("Level" + LevelNo.ToString(), Stage + 1);
                }
            }
            else
            {
                // After the last stage, the next level's key is created at 0 only when it does not
                // exist yet, so existing progress there is kept.
                if (!PlayerPrefs.HasKey("Level" + (LevelNo + 1).ToString()))
                {
                    PlayerPrefs.SetInt("Level" + (LevelNo + 1).ToString(), 0);
                }
            }
            StartCoroutine(finwaitersingle());
        }
    }
    IEnumerator finwaitersingle()
    {
        PassedObj.SetActive(true);
        // Real-time waiting is needed because MenuToggle has set timeScale to 0.
        yield return new WaitForSecondsRealtime(0.5f);
        NextLevel.SetActive(true);
    }
    IEnumerator finwaiter()
    {
        // The net reward is the stage price minus both penalties. For example, 500 − 50 − 20 adds
        // 430 to Money. The labels are then prefixed in 0.1 second steps.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + (prices[Stage] - dmgpen - timepen));
        yield return new WaitForSecondsRealtime(0.5f);
        pricet.text = "+ " + prices[Stage].ToString() + " " + pricet.text;
        yield return new WaitForSecondsRealtime(0.1f);
        dmgt.text = "- " + dmgpen.ToString() + " " + dmgt.text;
        yield return new WaitForSecondsRealtime(0.1f);
        timet.text = "- " + timepen.ToString() + " " + timet.text;
        yield return new WaitForSecondsRealtime(0.1f);
        totalt.text = totalt.text + " : " + (prices[Stage] - dmgpen - timepen).ToString();
        yield return new WaitForSecondsRealtime(0.1f);
    }
    public void MakeItDouble()
    {
        // Adds the same net reward to Money a second time.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + (prices[Stage] - dmgpen - timepen));
    }
    public void LoadNextLevel()
    {
        print(Stage);
        // Moves to the next stage in this scene, or to stage 0 of the next scene index when this
        // was the last stage.
        if (Stage + 1 < MaxStage)
        {
            PlayerPrefs.SetInt("Stage", Stage + 1);
            print(Stage);
            PlayerPrefs.SetInt("LoadLevel", Application.loadedLevel);
        }
        else
        {
            PlayerPrefs.SetInt("Stage", 0);
            PlayerPrefs.SetInt("LoadLevel", Application.loadedLevel + 1);
        }
        Application.LoadLevel("Loading");
    }
}
