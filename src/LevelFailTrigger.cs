using UnityEngine;

public class LevelFailTrigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() {  }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Any collider still carrying the default tag fails the level, so objects that may touch this
    /// trigger need a tag.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Untagged")
        {
            GameManager.instence.LeveFailFn();
        }
    }

}
