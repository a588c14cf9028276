/*
 * A short-lived particle puff. It parents itself, picks a random drift speed and yaw, optionally
 * tints its particle system, and moves each frame. After 0.5 seconds it is moved far below the
 * scene, and 1.5 seconds after that its object is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PS_Yan0 : MonoBehaviour {

    public bool PS_Yan0_0;
    public Color PS_Yan0_Color;

    public float PS_Yan0_Size_Min;
    public float PS_Yan0_Size_Max;

    public Transform PS_Yan0_Parent;

    public float speed_x;
    public float speed_y;

    public float speed_x_min;
    public float speed_x_max;
    public float speed_y_min;
    public float speed_y_max;

    void Start () {

        StartCoroutine(DD(0.5f));

        transform.parent = PS_Yan0_Parent;

        // Speeds are chosen once here, and Update then adds them every frame without scaling by
        // frame time.
        speed_x = Random.Range(speed_x_min , speed_x_max);
        speed_y = Random.Range(speed_y_min , speed_y_max);

        if (PS_Yan0_0) {
            transform.GetComponent<ParticleSystem>().startColor = PS_Yan0_Color;
        }

        // The integer overload gives a yaw of 0 through 359 degrees. Translate works in local
        // space, so this yaw also turns the drift direction.
        transform.eulerAngles = new Vector3(0,Random.Range(0,360),0);
    }

    IEnumerator DD (float TIME1) {
        yield return new WaitForSeconds(TIME1);
        // Only y is changed, dropping the puff to -1000 before DD1 destroys it.
        transform.position = new Vector3(transform.position.x,-1000,transform.position.z);
        StartCoroutine(DD1(1.5f));
    }

    IEnumerator DD1 (float TIME1) {
        yield return new WaitForSeconds(TIME1);
        Destroy(gameObject);
    }

    void Update () {
        transform.Translate(speed_x , speed_y , 0);
    }
}
