/*
 * Reads its level from the parent's name and its stage from its own name, both of which must parse
 * as integers, and becomes clickable only if the saved progress for that level has reached this
 * stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{

    private int Level;
    private int Stage;


    // Use this for initialization
    void Start()
    {
        Level = int.Parse(transform.parent.gameObject.name);
        Stage = int.Parse(gameObject.name);
        GetComponent<Image>().color = Color.gray;
        // Example: with key Level2 saved as 3, buttons named 1 to 3 under a parent named 2 turn
        // white and clickable, while button 4 stays gray with no Button.
        if (PlayerPrefs.HasKey("Level" + Level.ToString()) && PlayerPrefs.GetInt("Level" + Level.ToString()) >= Stage)
        {
            GetComponent<Image>().color = Color.white;
            Button b=gameObject.AddComponent<Button>();
            b.onClick.AddListener(OpenLevel);
        }
    }
    void OpenLevel()
    {
        GameObject.Find("Canvas").GetComponent<MainMenu>().OpenStage(Stage, Level);
    }
}
