/*
 * Grows the object from zero scale by chest_boom_speed units per second on every axis and destroys
 * it after chest_boom_time seconds; for example, speed 2 and time 1.5 end near scale 3.
 */
using UnityEngine;
using System.Collections;

public class Chest_Boom : MonoBehaviour
{
    public float chest_boom_time;//爆炸介质消失时间        
    public float chest_boom_speed;//爆炸介质生长速度
    Transform this_transform;
    // Use this for initialization
    void Start()
    {
        this_transform = transform;
        this_transform.localScale = new Vector3(0, 0, 0);
        // Without this coroutine the object would keep growing.
        StartCoroutine(DD(chest_boom_time));
    }
    //防止内存泄漏
    IEnumerator DD(float TIME1)
    {
        yield return new WaitForSeconds(TIME1);
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        this_transform.localScale = new Vector3(this_transform.localScale.x + chest_boom_speed * Time.deltaTime,
                                                this_transform.localScale.y + chest_boom_speed * Time.deltaTime,
                                                this_transform.localScale.z + chest_boom_speed * Time.deltaTime);

    }
}
