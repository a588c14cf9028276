/*
 * Moves one segment of a chain. Each segment except number 1 finds the previous segment by object
 * name, copies its position and yaw every 0.02 seconds, and moves toward that position. Segment 1
 * runs the sampling only once and stops moving after 0.02 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Snake_cube : MonoBehaviour {

    public Transform Snake_cube_Parent;
    public Transform Snake_Spere;

    public string Snake_cube_name;

    public int snake_num;
    public Vector3 snake_num_mb;
    public float snake_num_mb_y;

    public float GZ_speed;

    public Snake_cube ss;

    public bool Y;

    void Start () {

        transform.parent = Snake_cube_Parent;
        name = Snake_cube_name;

        GZ_speed = 10.5f;

        if (snake_num != 1) {
            var sa = snake_num - 1;
            // GameObject.Find returns only an active object, so the segment named "Snake" plus
            // (snake_num − 1) must exist when this Start runs.
            ss = GameObject.Find("Snake" + sa).GetComponent<Snake_cube>();
        }

        // Even-numbered segments scale their sphere to 0.7 of its size, which alternates the sizes
        // along the chain.
        if (snake_num % 2 == 0) {
            Snake_Spere.transform.localScale = new Vector3 (Snake_Spere.transform.localScale.x * 0.7f , Snake_Spere.transform.localScale.y * 0.7f , Snake_Spere.transform.localScale.z * 0.7f);
        }

        Get_MB_Pos();
    }

    void Get_MB_Pos () {
        
        if (ss) {
            snake_num_mb = ss.transform.position;

            snake_num_mb_y = ss.transform.eulerAngles.y;
        };

        if (snake_num == 1) {
            // Both branches start the same delay, and DD1 decides whether sampling continues.
            StartCoroutine (DD1(0.02f));
        }else{
            StartCoroutine (DD1(0.02f));
        }

    }

    IEnumerator DD1 (float TIME1) {
        yield return new WaitForSeconds(TIME1);
        // The head sets Y and ends the loop. Every other segment calls Get_MB_Pos again, so it
        // keeps resampling its target.
        if (snake_num == 1) {
            Y = true;
        }else{
            Get_MB_Pos();
        }
    }

    void Update () {

        // Segment 1 stops once Y is true. Before that, it moves toward whatever snake_num_mb
        // holds.
        if (snake_num == 1 && Y) {
            
        }else{
            // Each axis moves separately by at most GZ_speed × deltaTime, which is 0.21 at a 0.02
            // s frame. A diagonal gap therefore closes faster than a straight one.
            transform.position = new Vector3 (Mathf.MoveTowards (transform.position.x , snake_num_mb.x , GZ_speed * Time.deltaTime) , Mathf.MoveTowards (transform.position.y , snake_num_mb.y , GZ_speed * Time.deltaTime) , Mathf.MoveTowards (transform.position.z , snake_num_mb.z , GZ_speed * Time.deltaTime));

            transform.eulerAngles = new Vector3 (0 , snake_num_mb_y , 0);
        }
    }
}
