/*
 * Acts as one direction sensor for a moving enemy. While its trigger overlaps a blocker, it sets
 * JC_ZT and sets the linked Enemy1's out_time to -1. When that blocker leaves, it clears JC_ZT and
 * sets out_time to 5. Blockers are a Build whose BuildDestroy is not FiveDestroy, a Can whose
 * Boom_time equals 0.1f, or a collider whose parent carries a Tank with a Tank_ID other than the
 * linked Enemy1's. Each frame the collider's z offset follows the sign of tank_movespeed.
 * Enemy1_JC0 reads JC_ZT from four of these sensors to choose its next step.
 */
using UnityEngine;

public class Enemy1_JC : MonoBehaviour
{
    public Enemy1 Enemy1_JC_0;
    public bool JC_ZT;
    public int JC_Foward = 1;
    public int JC_Kind;
    public BoxCollider boxcollider;

    private Transform this_transform;
    private float time = 0;
    // Use this for initialization
    void Start()
    {
        this_transform = this.transform;
        boxcollider = GetComponent<BoxCollider>();

    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;

        // A positive tank_movespeed puts the box center at +box_z1 on local z. Zero or a negative
        // speed mirrors it to -box_z1, so with box_z1 = 2 the center sits at z 2 or z -2. The x
        // and y of the center are kept.
        if (Enemy1_JC_0.tank_movespeed > 0)
        {

            boxcollider.center = new Vector3(boxcollider.center.x, boxcollider.center.y, Enemy1_JC_0.box_z1 * 1);
        }
        else
        {
            boxcollider.center = new Vector3(boxcollider.center.x, boxcollider.center.y, -Enemy1_JC_0.box_z1 * 1);
        }

    }

    void OnTriggerEnter(Collider other)
    {
        // A Build in the FiveDestroy state is passed through; a Build in any other state blocks.
        if (other.GetComponent<Build>() && other.GetComponent<Build>().BuildDestroy != BuildState.FiveDestroy)
        {
            JC_ZT = true;
            Enemy1_JC_0.out_time = -1;
        }

        if (other.GetComponent<Can>())
        {
            // This is an exact float comparison, so only a Can whose Boom_time holds exactly 0.1f
            // counts as a blocker.
            if (other.GetComponent<Can>().Boom_time == 0.1f)
            {
                JC_ZT = true;
                Enemy1_JC_0.out_time = -1;
            }
        }

        // The Tank is looked up on the collider's parent. The parent null check comes first,
        // because reading .transform on a null parent would throw for a root collider. The Tank_ID
        // test keeps the enemy from being blocked by a tank with its own ID.
        if (other.transform.parent != null && other.transform.parent.transform.GetComponent<Tank>())
        {
            if (other.transform.parent.transform.GetComponent<Tank>().Tank_ID != Enemy1_JC_0.Tank_ID)
            {
                JC_ZT = true;
                Enemy1_JC_0.out_time = -1;
            }
        }
    }

    /// <summary>
    /// Repeats the enter tests on every physics step. If one blocker exits while another still
    /// overlaps, the flag cleared by the exit is set true again here.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.GetComponent<Build>() && other.GetComponent<Build>().BuildDestroy != BuildState.FiveDestroy)
        {
            JC_ZT = true;
            Enemy1_JC_0.out_time = -1;
        }

        if (other.GetComponent<Can>())
        {
            if (other.GetComponent<Can>().Boom_time == 0.1f)
            {
                JC_ZT = true;
                Enemy1_JC_0.out_time = -1;
            }
        }

        if (other.transform.parent != null && other.transform.parent.transform.GetComponent<Tank>())
        {
            if (other.transform.parent.transform.GetComponent<Tank>().Tank_ID != Enemy1_JC_0.Tank_ID)
            {
                JC_ZT = true;
                Enemy1_JC_0.out_time = -1;
            }
        }
    }

    /// <summary>
    /// Any leaving blocker of the listed kinds clears the flag and sets out_time to 5, even while
    /// another blocker still overlaps; OnTriggerStay then sets it back.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Build>() && other.GetComponent<Build>().BuildDestroy != BuildState.FiveDestroy)
        {
            JC_ZT = false;
            Enemy1_JC_0.out_time = 5;
        }

        if (other.GetComponent<Can>())
        {
            if (other.GetComponent<Can>().Boom_time == 0.1f)
            {
                JC_ZT = false;
                Enemy1_JC_0.out_time = 5;
            }
        }

        if (other.transform.parent != null)
        {
            if (other.transform.parent != null)
            {
                if (other.transform.parent.transform.GetComponent<Tank>())
                {
                    if (other.transform.parent.transform.GetComponent<Tank>().Tank_ID != Enemy1_JC_0.Tank_ID)
                    {
                        JC_ZT = false;
                        Enemy1_JC_0.out_time = 5;
                    }
                }
            }
        }
    }

}
