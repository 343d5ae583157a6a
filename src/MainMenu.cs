/*
 * Main menu. On Start it restores the time scale, keeps the screen on, shows coins, and applies
 * the saved Sound and Music flags, where 0 means off, to the tap and background volumes and to
 * paired on and off icons. SoundFn and MusicFn toggle the volume between 0 and 1, swap the icons
 * and save the new flag, so other screens reading the same keys follow the choice. Play loads the
 * next build scene behind a progress bar, three buttons open inspector-set URLs, and Escape quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MainMenu : MonoBehaviour
{
    public AudioSource Tap;
    public AudioSource BG;
    public string moregame;
    public string rateus;
    public string SocialMediaLink;
    //Loading Screen Items Refrence
    public GameObject Loading;
    public GameObject fillBar;
    public Text LoadingText;

    public Text CoinTxt;

    public GameObject SoundOn, SoundOff;
    public GameObject MusicOn, MusicOff;

    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        CoinTxt.text = PlayerPrefs.GetInt("Coins").ToString();

        //Add Music
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            // A missing key reads as 0, so sound starts off until it is turned on.
            Tap.volume = 0;
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
        }
        else
        {
            Tap.volume = 1;
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Music") == 0)
        {
            BG.volume = 0;
            MusicOn.SetActive(false);
            MusicOff.SetActive(true);
        }
        else
        {
            BG.volume = 1;
            MusicOff.SetActive(false);
            MusicOn.SetActive(true);
        }
    }
    private void Update()
    {
        // Escape, also sent by the Android back key, quits on the first frame it is held.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    public void MoreGame()
    {
        Tap.Play();
        Application.OpenURL(moregame);
    }
    public void RateUs()
    {
        Tap.Play();
        Application.OpenURL(rateus);
    }
    public void FB()
    {
        Tap.Play();
        Application.OpenURL(SocialMediaLink);
    }
    public void Play()
    {
        Tap.Play();
        //Start Loading Screen
        if (Loading)
        {
            Loading.SetActive(true);
        }
        StartCoroutine(LoadAsync());
    }
    IEnumerator LoadAsync()
    {
        // Loads the next build index with activation held back until the bar reaches full.
        AsyncOperation operation = SceneManager.LoadSceneAsync(Application.loadedLevel + 1);
        operation.allowSceneActivation = false;
        Loading.SetActive(true);
        while (!operation.isDone)
        {
            // [0, 0.9] > [0, 1]
            float progress = Mathf.Clamp01(operation.progress / .9f);
            // Progress 0 to 0.9 maps to 0 to 1. Activation is allowed past 0.99, after which
            // isDone ends the loop.
            LoadingText.text = "Loading : " + (progress * 100).ToString("00") + " %";
            fillBar.GetComponent<Image>().fillAmount = progress;
            if (progress > 0.99)
            {
                operation.allowSceneActivation = true;
            }
            yield return null;
        }
    }
    public void SoundFn()
    {
        // The current volume, not the saved flag, decides the toggle; the two match because Start
        // set the volume from the flag.
        if (Tap.volume == 0)
        {
            Tap.volume = 1;
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
            PlayerPrefs.SetInt("Sound", 1);
        }
        else
        {
            Tap.volume = 0;
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
            PlayerPrefs.SetInt("Sound", 0);
        }
    }
    public void MusicFn()
    {
        if (BG.volume == 0)
        {
            BG.volume = 1;
            MusicOn.SetActive(true);
            MusicOff.SetActive(false);
            PlayerPrefs.SetInt("Music", 1);
        }
        else
        {
            BG.volume = 0;
            MusicOn.SetActive(false);
            MusicOff.SetActive(true);
            PlayerPrefs.SetInt("Music", 0);
        }
    }

}
