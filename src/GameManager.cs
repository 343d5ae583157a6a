/*
 * Runs a gameplay scene. On Start it activates only the level child and truck child whose indices
 * are saved under "CLevel" and "Truck", and shows the gameplay panel out of four UI panels found
 * by child index. UI buttons set press and release flags, and FixedUpdate turns the forward and
 * reverse flags into a MotorInput of 1, -1 or 0. The fail and complete handlers latch isGameOver
 * so only the first call acts; each schedules an ad, and completion also adds coins and may unlock
 * the next level.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake by the first GameManager that wakes; a later one does not replace it.
    /// </summary>
    public static GameManager instence;
    [Tooltip("Levels Perent Object Pass Here.")]
    public GameObject LevelManager;
    [Tooltip("Trucks Perent Object Pass Here.")]
    public GameObject TruckManager;
    [Tooltip("Canves Pass Here.")]
    public GameObject UiManager;

    [HideInInspector]
    public GameObject CurrentCam;
    [HideInInspector]
    public float MotorInput;
    [HideInInspector]
    public bool isMotorF, isMotorR;
    [HideInInspector]
    public bool isTarqueUp, isTarqueDown;
    [HideInInspector]
    public bool isHBreak;


    //UI References
    GameObject GamePlayPenal;
    GameObject PausePenal;
    GameObject LevelcompletePenal;
    GameObject LevelFailPenal;
    [HideInInspector]
    public bool isGameOver;


    void Awake()
    {
        if (instence == null)
        {
            instence = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        // Relies on ObjectFollow's Awake having set its instance, which Unity runs before any
        // Start.
        CurrentCam = ObjectFollow.instence.gameObject;
        for (int i = 0; i < LevelManager.transform.childCount; i++)
        {
            LevelManager.transform.GetChild(i).gameObject.SetActive(false);
        }
        // The saved index must be below the child count; for example, CLevel 2 activates the third
        // level child.
        LevelManager.transform.GetChild(PlayerPrefs.GetInt("CLevel")).gameObject.SetActive(true);
        TruckManager.transform.GetChild(PlayerPrefs.GetInt("Truck")).gameObject.SetActive(true);
        GetUI();
    }
    void GetUI()
    {
        // Panel order under the canvas is fixed: 0 gameplay, 1 pause, 2 complete, 3 fail.
        GamePlayPenal = UiManager.transform.GetChild(0).gameObject;
        PausePenal = UiManager.transform.GetChild(1).gameObject;
        LevelcompletePenal = UiManager.transform.GetChild(2).gameObject;
        LevelFailPenal = UiManager.transform.GetChild(3).gameObject;

        for (int i = 0; i < UiManager.transform.childCount; i++)
        {
            UiManager.transform.GetChild(i).gameObject.SetActive(false);
        }

        GamePlayPenal.SetActive(true);
    }
    public void ChangeCam(GameObject Cam)
    {
        // CurrentCam is set in Start, so this must not be called before Start runs.
        CurrentCam.SetActive(false);
        CurrentCam = Cam;
        CurrentCam.SetActive(true);
    }
    // Update is called once per frame
    void FixedUpdate()
    {
        // Forward is checked first, so holding both buttons gives 1.
        if (isMotorF)
        {
            MotorInput = 1;
        }
        else if (isMotorR)
        {
            MotorInput = -1;
        }
        else
        {
            MotorInput = 0;
        }
    }
    public void PauseFn()
    {
        GamePlayPenal.SetActive(false);
        PausePenal.SetActive(true);
        SoundManager.instence.BG.Stop();
        // Invoke runs on scaled time, which stops at 0, so the pause ad is shown at once.
        CallAds();
        Time.timeScale = 0;
    }
    public void ResumeFn()
    {
        GamePlayPenal.SetActive(true);
        PausePenal.SetActive(false);
        SoundManager.instence.BG.Play();
        Time.timeScale = 1;
    }
    public void Restart()
    {
        // Reloads the current scene index; Start then sets the time scale back to 1 after a pause.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void Home()
    {
        Application.LoadLevel(0);
    }

    public void Next()
    {
        // Always loads build index 1, whatever scene is current.
        Application.LoadLevel(1);
    }
    public void LeveFailFn()
    {
        if (!isGameOver)
        {
            // The 0.5 second delay runs on scaled time, which keeps running here because time is
            // not frozen.
            Invoke("CallAds", 0.5f);
            isGameOver = true;
            GamePlayPenal.SetActive(false);
            LevelFailPenal.SetActive(true);
        }

    }
    void CallAds()
    {
        AdManager.instence.ShowUnityAd();
    }
    public void LevelcompleteFn()
    {
        if (!isGameOver)
        {
            isGameOver = true;
            Invoke("CallAds", 0.5f);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1000);
            // Example with 5 level children: Level 2 and CLevel 2 makes Level 3. Replaying CLevel
            // 1 leaves Level at 2. Level 4 is the last index, so it is never raised past it.
            if (PlayerPrefs.GetInt("Level") < LevelManager.transform.childCount - 1)
            {
                if (PlayerPrefs.GetInt("Level") == PlayerPrefs.GetInt("CLevel"))
                {
                    PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
                }
            }

            GamePlayPenal.SetActive(false);
            LevelcompletePenal.SetActive(true);
        }
    }
    /// <summary>
    /// Each Down and Up pair matches a button press and release; a flag stays set until its Up
    /// call.
    /// </summary>
    public void MotorFDown()
    {
        isMotorF = true;
    }
    public void MotorFUp()
    {
        isMotorF = false;
    }
    public void MotorRDown()
    {
        isMotorR = true;
    }
    public void MotorRUp()
    {
        isMotorR = false;
    }


    public void TarqueUpDown()
    {
        isTarqueUp = true;
    }
    public void TarqueUpup()
    {
        isTarqueUp = false;
    }
    public void TarqueDownDown()
    {
        isTarqueDown = true;
    }

    public void TarqueDownUp()
    {
        isTarqueDown = false;
    }
    public void HBreakDown()
    {
        isHBreak = true;
    }
    public void HBreakUp()
    {
        isHBreak = false;
    }

}
