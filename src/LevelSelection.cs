/*
 * Level selection screen. On Start it restores the time scale, keeps the screen on, shows saved
 * coins, initialises ads, and sets tap and music volumes from the saved Sound and Music flags,
 * where 0 mutes. In mode 0 it locks every level button, then unlocks buttons 0 through the saved
 * "Level". LevelBtn stores the chosen level as "CLevel", which the gameplay scene reads. PlayBtn
 * loads the next build scene behind a loading bar, and BackBtn shows an ad and loads the previous
 * one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelSelection : MonoBehaviour
{
    public GameObject Play;
    public AudioSource BG;
    public AudioSource Tap;
    public GameObject LevelPenal1;
    public List<Button> TotalLevels1 = new List<Button>();
    //Loading Screen Items Refrence
    public GameObject Loading;
    public GameObject fillBar;
    public Text LoadingText;

    public Text CoinTxt;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        // Never sleeping keeps the screen on.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        CoinTxt.text = PlayerPrefs.GetInt("Coins").ToString();


        //Add Ads
        AdManager.instence.InitialAds();

        //Add Music
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            Tap.volume = 0;
        }
        else
        {
            Tap.volume = 1;
        }

        if (PlayerPrefs.GetInt("Music") == 0)
        {
            BG.volume = 0;
        }
        else
        {
            BG.volume = 1;
        }

        if (PlayerPrefs.GetInt("Mode") == 0)
        {

            if (TotalLevels1.Count > 0)
            {
                LevelPenal1.SetActive(true);
                foreach (Button item in TotalLevels1)
                {
                    item.interactable = false;
                }
                // The bound is inclusive: with Level 2, buttons 0, 1 and 2 become usable.
                for (int i = 0; i <= PlayerPrefs.GetInt("Level"); i++)
                {
                    TotalLevels1[i].interactable = true;
                    // Child index 1 of each unlocked button is hidden.
                    TotalLevels1[i].gameObject.transform.GetChild(1).gameObject.SetActive(false);
                }

            }
        }
    }
    public void LevelBtn(int LevelNumber)
    {
        Tap.Play();
        PlayerPrefs.SetInt("CLevel", LevelNumber);
        // Makes the Play object visible once a level has been picked.
        Play.SetActive(true);
    }
    public void PlayBtn()
    {
        Tap.Play();
        //Start Loading Screen
        if (Loading)
        {
            Loading.SetActive(true);
        }
        StartCoroutine(LoadAsync());
    }

    public void BackBtn()
    {
        Tap.Play();
        AdManager.instence.ShowUnityAd();
        //Start Loading Screen
        StartCoroutine(BackAsync());
    }
    IEnumerator LoadAsync()
    {
        // Loads the next scene in build order but holds activation until the bar is full.
        AsyncOperation operation = SceneManager.LoadSceneAsync(Application.loadedLevel + 1);
        operation.allowSceneActivation = false;
        Loading.SetActive(true);
        while (!operation.isDone)
        {
            // [0, 0.9] > [0, 1]
            float progress = Mathf.Clamp01(operation.progress / .9f);
            LoadingText.text = "Loading : " + (progress * 100).ToString("00") + " %";
            fillBar.GetComponent<Image>().fillAmount = progress;
            // While activation is held, Unity's progress stops at 0.9, which maps to 1 here; for
            // example, 0.45 shows "Loading : 50 %". Past 0.99, activation is allowed and isDone
            // turns true, which ends the loop.
            if (progress > 0.99)
            {
                operation.allowSceneActivation = true;
            }
            yield return null;
        }
    }
    IEnumerator BackAsync()
    {
        // The same loading loop, aimed at the previous build index.
        AsyncOperation operation = SceneManager.LoadSceneAsync(Application.loadedLevel - 1);
        operation.allowSceneActivation = false;
        Loading.SetActive(true);
        while (!operation.isDone)
        {
            // [0, 0.9] > [0, 1]
            float progress = Mathf.Clamp01(operation.progress / .9f);
            LoadingText.text = "Loading : " + (progress * 100).ToString("00") + " %";
            fillBar.GetComponent<Image>().fillAmount = progress;
            if (progress > 0.99)
            {
                operation.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
