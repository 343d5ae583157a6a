/*
 * Spins the object by the given degrees on each axis every physics step.
 */
using UnityEngine;

public class RotateImg : MonoBehaviour
{
    public int Xspeed, Yspeed, Zspeed;

    void Start()
    {
        
    }

    void FixedUpdate()
    {
        transform.Rotate(new Vector3(Xspeed, Yspeed, Zspeed));
    }
}
