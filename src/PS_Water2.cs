/*
 * Animates a renderer by stepping through materials in a loop, advancing one material each time an
 * accumulated timer reaches time0.
 */
using UnityEngine;

public class PS_Water2 : MonoBehaviour {

	Transform this_transform;

    public Material[] PS_Water2_Material= new Material[20];
    public float time0;
    float time1;
    int mm;

	void Start () {
        this_transform = transform;
        this_transform.renderer.material = PS_Water2_Material[0];
    }

	void Update () {
        // The timer grows at a tenth of real time, so time0 = 0.05 means one step every 0.5
        // seconds.
        time1 += 0.1f * Time.deltaTime;
        if (time1 >= time0) {
            time1 = 0;
            // mm runs from 0 to 14 and the index used is mm + 1, so slots 0 through 15 cycle and
            // later slots are never shown.
            if (mm < 14) {
                this_transform.renderer.material = PS_Water2_Material[mm + 1];
                mm += 1;
                }else{
                    this_transform.renderer.material = PS_Water2_Material[0];
                    mm = 0;
                }
            }
        }
}
