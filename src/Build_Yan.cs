/*
 * Overwrites its world rotation with a fixed quaternion at start and again every frame, so any
 * turning of the parent never shows on it.
 */
using UnityEngine;

public class Build_Yan : MonoBehaviour
{
    private Transform this_transform;
    void Start()
    {
        this_transform = transform;
        this_transform.rotation = new Quaternion(0, 0, 0, 0);
    }

    void Update()
    {
 
        this_transform.rotation = new Quaternion(0, 0, 0, 0);

    }
}
