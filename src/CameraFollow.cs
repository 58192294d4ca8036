/*
 * After the target moves each frame, tracks its x and z while keeping the camera's own height.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform Target;
    void LateUpdate()
    {
        transform.position = new Vector3(Target.position.x, transform.position.y, Target.position.z);
    }
}
