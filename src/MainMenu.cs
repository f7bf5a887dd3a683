/*
 * Drives the main menu: it writes first-run defaults, toggles the menu panels, pages through the
 * Stages panels and starts a level by saving its scene index and opening the Loading scene.
 * LevelButton calls OpenStage, and currentStage chooses which Stages entry NewGame shows and
 * NexStage moves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{

    public GameObject[] Stages;
    public GameObject ResumeGameButton;
    public GameObject Options;
    public GameObject StageMain;
    private int currentStage;
    public GameObject devamBut;
    public GameObject MarketObj;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1f;
        // A missing Level1 key marks a first run, so defaults are written once; on later runs the
        // saved quality and mute settings are applied instead.
        if (!PlayerPrefs.HasKey("Level1"))
        {
            PlayerPrefs.SetInt("Level1", 0);
            PlayerPrefs.SetInt("Vbr", 1);
            PlayerPrefs.SetInt("Vlm", 0);
            PlayerPrefs.SetInt("Steer", 0);
            PlayerPrefs.SetFloat("Sens", 0.5f);
            if (!PlayerPrefs.HasKey("Qlty"))
            {
                // The quality tier comes from system plus graphics memory as SystemInfo reports
                // it; for example, 3000 + 1024 = 4024 passes the 4000 test and selects level 2.
                float memory = SystemInfo.systemMemorySize + SystemInfo.graphicsMemorySize;
                if (memory > 5000)
                {
                    PlayerPrefs.SetInt("Qlty", 3);
                    QualitySettings.SetQualityLevel(3);
                }
                else if (memory > 4000)
                {
                    PlayerPrefs.SetInt("Qlty", 2);
                    QualitySettings.SetQualityLevel(2);
                }
                else if (memory > 3000)
                {
                    PlayerPrefs.SetInt("Qlty", 1);
                    QualitySettings.SetQualityLevel(1);
                }
                else if (memory > 1000 && SystemInfo.processorCount > 2)
                {
                    // Below 3001 in total, a device with more than 1000 and at least three
                    // processor cores still gets level 1, and every other device gets level 0.
                    PlayerPrefs.SetInt("Qlty", 1);
                    QualitySettings.SetQualityLevel(1);
                }
                else
                {
                    PlayerPrefs.SetInt("Qlty", 0);
                    QualitySettings.SetQualityLevel(0);
                }
            }
        }
        else
        {
            QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Qlty"));
            // Vlm 1 means muted, and pausing the AudioListener silences all audio.
            if (PlayerPrefs.GetInt("Vlm") == 1)
            {
                AudioListener.pause = true;
            }
            else AudioListener.pause = false;
        }
        // The resume button stays hidden until some level has saved PlayedLastlevel.
        if (!PlayerPrefs.HasKey("PlayedLastlevel"))
        {
            devamBut.SetActive(false);
        }
    }

    void Update()
    {
        // Pressing X erases every saved key, so the next Start runs the first-run setup again.
        if(Input.GetKeyDown("x"))PlayerPrefs.DeleteAll();
    }
    public void ChangeStage()
    {
        // Swaps StageMain's first two children, showing one and hiding the other.
        if (StageMain.transform.GetChild(0).gameObject.activeInHierarchy)
        {
            StageMain.transform.GetChild(0).gameObject.SetActive(false);
            StageMain.transform.GetChild(1).gameObject.SetActive(true);
        }
        else
        {
            StageMain.transform.GetChild(0).gameObject.SetActive(true);
            StageMain.transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    public void OpenStage(int stage, int level)
    {
        // The scene build index is level + 1, so level 2 loads scene 3.
        PlayerPrefs.SetInt("LoadLevel", level + 1);
        print(level+1);
        PlayerPrefs.SetInt("Stage", stage);
        SceneManager.LoadScene("Loading");
    }
    public void MarketToggle()
    {
        if (MarketObj.activeInHierarchy) MarketObj.SetActive(false);
        else MarketObj.SetActive(true);
    }
    public void ResumeGame()
    {
        PlayerPrefs.SetInt("LoadLevel", PlayerPrefs.GetInt("PlayedLastlevel"));
        SceneManager.LoadScene("Loading");
    }
    public void OptionsToggle()
    {
        if (Options.activeInHierarchy) Options.SetActive(false);
        else Options.SetActive(true);
    }
    public void NewGame()
    {
        Stages[currentStage].SetActive(true);
        StageMain.SetActive(true);
    }
    public void CloseStages()
    {
        for (int i = 0; i < Stages.Length; i++)
        {
            Stages[i].SetActive(false);
        }
        StageMain.SetActive(false);
    }
    public void NexStage(int i)
    {
        // Steps by i and wraps around; with three panels, 2 + 1 becomes 0 and 0 - 1 becomes 2.
        currentStage = currentStage + i; if (currentStage > Stages.Length - 1) currentStage = 0;
        if (currentStage < 0) currentStage = Stages.Length - 1;
        for (int j = 0; j < Stages.Length; j++)
        {
            if (j == currentStage) Stages[j].SetActive(true);
            else Stages[j].SetActive(false);
        }
    }
    public void QuitGame()
    {
        Application.Quit();
    }
}
