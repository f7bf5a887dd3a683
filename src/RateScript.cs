/*
 * Counts the starts of this script and shows the rate prompt every third start, unless never or
 * rate has saved neverrate; later only hides the prompt.
 */
using UnityEngine;

public class RateScript : MonoBehaviour {

    public GameObject rater;
	// Use this for initialization
	void Start () {
        if (!PlayerPrefs.HasKey("neverrate"))
        {
            // Rater goes 0, 1, 2, and the start that finds 2 shows the prompt and resets the
            // count, so prompts come on the third, sixth and later starts.
            if (PlayerPrefs.GetInt("Rater") >= 2)
            {
                
                rater.SetActive(true);
                PlayerPrefs.SetInt("Rater", 0);
            }
            else PlayerPrefs.SetInt("Rater", PlayerPrefs.GetInt("Rater") + 1);
        }
	}
    public void never()
    {
        PlayerPrefs.SetInt("neverrate", 1);
        rater.SetActive(false);
    }
    public void rate()
    {
        PlayerPrefs.SetInt("neverrate", 1);
        rater.SetActive(false);
        Application.OpenURL("market://details?id=com.milerix.Trucksimulatoroffroad4");
    }
    public void later()
    {
        rater.SetActive(false);
    }
}
