/*
 * Moves this object 0.01 units along world −z each frame, so its speed depends on the frame rate.
 */
using UnityEngine;

public class UFO : MonoBehaviour 
{
    void Start()
    {
    }

    void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.01f);
    }
}
