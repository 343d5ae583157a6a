/*
 * Camera follow. Start records the offset from the target. Each physics step then eases x and y
 * toward target plus offset, keeps its own z, eases field of view toward TargetFView and aims at
 * the target.
 */
using UnityEngine;

public class ObjectFollow : MonoBehaviour
{
    public Transform target;          
    public float smoothing = 5f;
    Vector3 offset;

    public float TargetFView;
    public float Changeviewspeed;

    public static ObjectFollow instence;
    void Awake()
    {
        if (instence == null)
        {
            instence = this;
        }
    }
    // Use this for initialization
    void Start()
    {
        offset = transform.position - target.position;
    }
    void FixedUpdate()
    {
        Vector3 targetCamPos = target.position + offset;
        transform.position = Vector3.Lerp(transform.position, 
            new Vector3(targetCamPos.x, targetCamPos.y, transform.position.z), smoothing * Time.deltaTime);

        // Moves a fixed fraction per step: with Changeviewspeed 0.1, a field of view of 60 heading
        // to 40 becomes 58.
        GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, TargetFView, Changeviewspeed);
        transform.LookAt(target);
    }
    public void ChangeCamera(float TargetValue)
    {
        TargetFView = TargetValue;
    }
}
