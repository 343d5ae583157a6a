/*
 * Collects a coin: spawns a flare effect, hides the mesh, plays the pickup sound, adds 5 to saved
 * coins, then removes itself.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{
    public GameObject CoinFlare;
    public void Pickup()
    {
        var flare = Instantiate(CoinFlare, transform.position, Quaternion.identity);
        flare.transform.eulerAngles = new Vector3(0, -90, 0);
        GetComponent<MeshRenderer>().enabled = false;
        SoundManager.instence.CoinPicksound.Play();
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 5);
        Destroy(gameObject, 0.5f);
    }
}
