/*
 * Loads the scene whose build index is stored under LoadLevel, which MainMenu sets before it opens
 * this scene, and fills LoadBar with the load progress each frame until the load is done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Loading : MonoBehaviour {
    public Image LoadBar;

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(LoadYourAsyncScene());
    }
	
	// Update is called once per frame
	void Update () {
	}
    IEnumerator LoadYourAsyncScene()
    {
        int lvl=PlayerPrefs.GetInt("LoadLevel");
        print(lvl);
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(lvl);
        while (!asyncLoad.isDone)
        {
            LoadBar.fillAmount = asyncLoad.progress;
            yield return null;
        }
    }
}
