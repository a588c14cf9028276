/*
 * Walks an object across the x–z plane in fixed steps of YD_X, choosing each frame the first open
 * direction among four Enemy1_JC sensors and recording each step. Update calls Go, Go picks a
 * direction code and calls YD, and YD saves the current position through Pos_Save before it
 * records the code and moves. JC0_Pos and JC0_YD share the index YD_Num, so the position before a
 * step and that step's code sit in the same slot. Pos_Load moves the object to the position held
 * in the slot at YD_Num.
 */
using UnityEngine;

public class Enemy1_JC0 : MonoBehaviour
{
    public Enemy1_JC Enemy1_JC0_up;
    public Enemy1_JC Enemy1_JC0_down;
    public Enemy1_JC Enemy1_JC0_left;
    public Enemy1_JC Enemy1_JC0_right;

    /// <summary>
    /// Room for 1000 steps. When full, the oldest step is dropped so the latest ones are kept.
    /// </summary>
    public Vector3[] JC0_Pos = new Vector3[1000];
    /// <summary>
    /// Direction code per step: 1 moves -x, 2 moves +x, 3 moves -z, 4 moves +z.
    /// </summary>
    public int[] JC0_YD = new int[1000];

    public int YD_Num = 0;
    public float YD_X = 0;
    private Transform this_transform;

    public Transform JC0_MB;
    public Vector3 JC0_MB_Pos;
    // Use this for initialization
    void Start()
    {
        this_transform = this.transform;
        // Each step moves 0.1 units, and Go takes at most one step per frame.
        YD_X = 0.1f;

        // Requires an object tagged Player1 in the scene; with none, reading .transform on the
        // null result throws.
        JC0_MB = GameObject.FindGameObjectWithTag("Player1").transform;
    }

    public void YD(int x)
    {
        Pos_Save();
        // A code outside 1–4 moves nothing, but YD_Num is still incremented after the position has
        // been saved.
        switch (x)
        {
            case 1:
                JC0_YD[YD_Num] = 1;
                this_transform.position = new Vector3(this_transform.position.x - YD_X, this_transform.position.y, this_transform.position.z);
                break;
            case 2:
                JC0_YD[YD_Num] = 2;
                this_transform.position = new Vector3(this_transform.position.x + YD_X, this_transform.position.y, this_transform.position.z);
                break;
            case 3:
                JC0_YD[YD_Num] = 3;
                this_transform.position = new Vector3(this_transform.position.x, this_transform.position.y, this_transform.position.z - YD_X);
                break;
            case 4:
                JC0_YD[YD_Num] = 4;
                this_transform.position = new Vector3(this_transform.position.x, this_transform.position.y, this_transform.position.z + YD_X);

                break;


        }
        YD_Num++;
    }

    public void Go()
    {

        // With no recorded step yet, the first free sensor in the order up, down, left, right
        // wins.
        if (YD_Num == 0)
        {

            if (Enemy1_JC0_up.JC_ZT == false)
            {
                YD(1);
            }
            else if (Enemy1_JC0_down.JC_ZT == false)
            {
                YD(2);
            }
            else if (Enemy1_JC0_left.JC_ZT == false)
            {
                YD(3);
            }
            else if (Enemy1_JC0_right.JC_ZT == false)
            {

                YD(4);
            }
        }
        else
        {
            // After the first step, a direction is skipped if it would reverse the previous code
            // (1 against 2, 3 against 4), so the walker never steps straight back. If every
            // allowed sensor is blocked, no step is taken this frame.
            if (Enemy1_JC0_up.JC_ZT == false && JC0_YD[YD_Num - 1] != 2)
            {
                YD(1);
            }
            else if (Enemy1_JC0_down.JC_ZT == false && JC0_YD[YD_Num - 1] != 1)
            {
                YD(2);
            }
            else if (Enemy1_JC0_left.JC_ZT == false && JC0_YD[YD_Num - 1] != 4)
            {
                YD(3);
            }
            else if (Enemy1_JC0_right.JC_ZT == false && JC0_YD[YD_Num - 1] != 3)
            {
                YD(4);
            }
        }



    }
    public void Pos_Save()
    {
        // When YD_Num reaches 1000, both arrays shift left by one, dropping slot 0, and YD_Num
        // falls to 999. For example, at YD_Num 1000 the old slot 1 becomes slot 0 and the new
        // position goes into slot 999, which is reused on every later step.
        if (YD_Num >= JC0_Pos.Length || YD_Num >= JC0_YD.Length)
        {
            System.Array.Copy(JC0_Pos, 1, JC0_Pos, 0, JC0_Pos.Length - 1);
            System.Array.Copy(JC0_YD, 1, JC0_YD, 0, JC0_YD.Length - 1);
            YD_Num--;
        }
        JC0_Pos[YD_Num] = this_transform.position;

    }
    public void Pos_Load()
    {
        this_transform.position = JC0_Pos[YD_Num];
    }

    // Update is called once per frame
    void Update()
    {
        Go();
    }
}
