// Replacement for the camera-follow script of a vehicle package: the camera keeps the offset it
// is given from its target.
using UnityEngine;

public class CamSmoothFollow : MonoBehaviour
{
    public Transform target;
    public Vector3 offset = new Vector3(0, 3, -6);

    void LateUpdate()
    {
        if (target != null) transform.position = target.position + offset;
    }
}
