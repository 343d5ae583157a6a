using UnityEngine;

/// <summary>
/// Gameplay sounds. The saved Music and Sound settings set the volumes, as in the menus.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instence;
    public AudioSource BG, CoinPicksound;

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
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            BG.volume = 0;
        }
        else
        {
            BG.volume = 1;
        }

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            CoinPicksound.volume = 0;
        }
        else
        {
            CoinPicksound.volume = 1;
        }
    }
}
