/*
 * Truck selection screen. Awake reads the saved "Truck" index and copies the vehicles into
 * objects. Update keeps the camera easing behind the selected truck and refreshes coin and price
 * text every frame. Next and Pervious cycle the index with wraparound and show Buy or Select from
 * a PlayerPrefs key equal to the index as text, where 1 means owned. BuyMethod deducts TruckPrice
 * and marks the truck owned. SelectMethod saves "Truck" for the gameplay scene and loads the next
 * build scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class RCCCarChange : MonoBehaviour
{

    public static RCCCarChange instence;
    public GameObject[] vehicles;
    /// <summary>
    /// Each entry is vehicles[i].gameObject, in the same order and length.
    /// </summary>
    private GameObject[] objects;              // Array holding the cars gameobject
    private GameObject activeObject;           // The current enabled gameobject
    public int activeObjectIdx = 0;            // Holds the current index number

    public Camera mainCamera;                  // The main camera
    public Vector3 cameraOffset = new Vector3(10, -70f, 0);      // The camera rotation while following the gameobject

    bool selectScreen = true;                  // If true, the camera smoothly follows the gameobject
    public int CameraDis;
    public GameObject Lock;
    public GameObject Buy;
    public GameObject Select;
    public GameObject insuffcent;
    public GameObject Congrats;

    //Loading Screen Items Refrence
    public GameObject Loading;
    public GameObject fillBar;
    public Text LoadingText;

    public GameObject[] PriceImage;
    public int[] TruckPrice;
    public Text CoinTxt;
    public Text PriceText;
    void Awake()
    {
        if (instence == null)
        {
            instence = this;
        }
        activeObjectIdx = PlayerPrefs.GetInt("Truck");
        objects = new GameObject[vehicles.Length];
        for (int i = 0; i < vehicles.Length; i++)
        {
            objects[i] = vehicles[i].gameObject;
        }
        // Key "0" is set on every Awake, so the first truck always counts as owned.
        PlayerPrefs.SetInt("0", 1);
    }

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        // Sets GStart to 1 on the first run; nothing here reads it afterwards.
        if (PlayerPrefs.GetInt("GStart") == 0)
        {
            PlayerPrefs.SetInt("GStart", 1);
        }
    }

    void Update()
    {
        //Smoothly interpolate from current to target position for the main camera. Follow the activeobject.
        if (selectScreen)
        {
            // Targets the truck position moved CameraDis units against the camera's forward. The
            // lerp factor is deltaTime times 5, for example 0.1 at 0.02 seconds per frame.
            mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, objects[activeObjectIdx].transform.position + -mainCamera.transform.forward * CameraDis, Time.deltaTime * 5f);
            mainCamera.transform.rotation = Quaternion.Euler(cameraOffset);
            // Forces 40 on the Camera attached to this object, not on mainCamera.
            GetComponent<Camera>().fieldOfView = 40;
        }
        CoinTxt.text = PlayerPrefs.GetInt("Coins").ToString();
        // TruckPrice needs an entry for every vehicle index.
        PriceText.text = TruckPrice[activeObjectIdx].ToString();
    }

    public void Next()
    {
        activeObjectIdx++;
        // Wraps around: with 4 trucks, Next from 3 gives 0, and Pervious from 0 gives 3.
        if (activeObjectIdx >= objects.Length)
        {
            activeObjectIdx = 0;
        }
        foreach (var item in PriceImage)
        {
            item.SetActive(false);
        }

        // An unset key reads as 0, so trucks never bought show Buy.
        if (PlayerPrefs.GetInt(activeObjectIdx.ToString()) == 0)
        {
            PriceImage[activeObjectIdx].SetActive(true);
            Select.SetActive(false);
            Buy.SetActive(true);
        }
        else
        {
            PriceImage[activeObjectIdx].SetActive(true);
            Select.SetActive(true);
            Buy.SetActive(false);
        }
    }
    public void Pervious()
    {
        activeObjectIdx--;
        if (activeObjectIdx < 0)
        {
            activeObjectIdx = objects.Length - 1;
        }
        foreach (var item in PriceImage)
        {
            item.SetActive(false);
        }
        if (PlayerPrefs.GetInt(activeObjectIdx.ToString()) == 0)
        {
            PriceImage[activeObjectIdx].SetActive(true);
            Select.SetActive(false);
            Buy.SetActive(true);
        }
        else
        {
            PriceImage[activeObjectIdx].SetActive(true);
            Select.SetActive(true);
            Buy.SetActive(false);
        }
    }
    public void BuyMethod()
    {
        // Example: with 3000 coins and price 5000, the shortage panel and an ad appear. With 6000
        // coins, 1000 remain and the truck becomes owned.
        if (PlayerPrefs.GetInt("Coins") < TruckPrice[activeObjectIdx])
        {
            insuffcent.SetActive(true);
            AdManager.instence.ShowUnityAd();
        }
        else
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - TruckPrice[activeObjectIdx]);
            PlayerPrefs.SetInt(activeObjectIdx.ToString(), 1);
            Select.SetActive(true);
            Buy.SetActive(false);
            Congrats.SetActive(true);
        }
    }
    public void Ok(GameObject Penal)
    {
        // Closes whichever panel the button passes in.
        Penal.SetActive(false);
    }
    public void AddCoin()
    {
        // Resets "Ads" to 0 just before the rewarded video is requested.
        PlayerPrefs.SetInt("Ads", 0);
        AdManager.instence.ShowRewardedVideoUnity();
    }
    public void SelectMethod()
    {
        // This index is the child that GameManager activates under its truck parent.
        PlayerPrefs.SetInt("Truck", activeObjectIdx);
        //Start Loading Screen
        StartCoroutine(LoadAsync());
    }

    public void BackMethod()
    {
        //Start Loading Screen
        StartCoroutine(BackAsync());
    }
    IEnumerator LoadAsync()
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(Application.loadedLevel + 1);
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
