/*
 * Marks a pickup crate in the world. On start it pins the crate's height and labels it by the
 * current mission, and the first such crate briefly takes over the camera. Each frame it spins the
 * box and slides a child back and forth.
 */
using UnityEngine;

public class Box_T : MonoBehaviour
{
    //资源箱
    public Transform Box_T_box;
    public Transform Box_T_J;
    public bool Man;
    public Transform Man_Transform;
    private string box_t_name;    
    private Transform this_transform;
    private int x=1;
    private int y;
    private float time1=0f;
    private float buildA001_time11=0f;

    void Start()
    {
        this_transform = transform;

        // Only y is overwritten, so the crate keeps its placed x and z but always sits at height
        // 0.2.
        this_transform.position = new Vector3(this_transform.position.x, 0.2f, this_transform.position.z);
       
        // Objects that also carry a Box component skip both the camera grab and the label.
        if (!GetComponent<Box>())
        {
            // The shared flag goes from 0 to 1 here, so only the first crate to start gets the
            // one-second camera hold.
            if (Challenge.Instance.Challenge_Box_RW_Camera == 0)
            {
                Challenge.Instance.Challenge_Box_RW_Camera = 1;
                buildA001_time11 = 1f;
                Man_Transform.transform.eulerAngles = new Vector3(0, Random.Range(0, 360), 0);
            }

            if (Challenge.Instance.Challenge_Mission == 1 && Challenge.Instance.Challenge_MinMission == 2)
            {
                //诺曼底海滩土质样本
                box_t_name = "诺曼底海滩土质样本";
            }

            if (Challenge.Instance.Challenge_MinMission == 17)
            {
                //取资源箱
                box_t_name = "资源箱";
            }

            if (Challenge.Instance.Challenge_MinMission == 15)
            {
                //取德军军旗
                box_t_name = "德军军旗";
            }

            // If no mission value matched above, box_t_name is still unset when it is passed here.
            World_UI.Instance.Born_Name(transform, box_t_name);

            
        }
    }
    void Update()
    {
        if (buildA001_time11 > 0)
        {
            // The hold counts down only while Girl_Talk_0 is false, so dialogue pauses it.
            if (!Girl_Talk.Instance.Girl_Talk_0)
                buildA001_time11 -= Time.deltaTime;
            // While the hold lasts, follow mode is off and the camera anchor is moved onto the
            // crate every frame. Once it ends, follow mode is set back on every frame.
            Main.Instance.camera_floow = false;
            Main.Instance.Main_SJ00.position = this_transform.position;
            Main.Instance.Main_Camera.x = 1;
        }
        else
        {
            Main.Instance.camera_floow = true;
        }
        
        // The box turns one degree per frame, so its spin speed depends on frame rate.
        Box_T_box.Rotate(new Vector3(0, 1, 0));
        // Ping-pong along local x: with x=1 the child moves right at 0.6 units/s, capped at -0.5,
        // which flips x to 0. With x=0 it moves left and flips back at -0.7, so the -1 floor is
        // never reached and each leg takes about 0.2/0.6 ≈ 0.33 s.
        if (x==1)
        {
            Box_T_J.transform.localPosition = new Vector3(Mathf.Min(Box_T_J.transform.localPosition.x+0.6f*Time.deltaTime,-0.5f), Box_T_J.transform.localPosition.y,Box_T_J.transform.localPosition.z);
        }
        if (x == 0)
        {
            Box_T_J.transform.localPosition = new Vector3(Mathf.Max(Box_T_J.transform.localPosition.x-0.6f*Time.deltaTime,-1f), Box_T_J.transform.localPosition.y, Box_T_J.transform.localPosition.z);
        }
        if (Box_T_J.transform.localPosition.x >= -0.5f)
        {
            x = 0;
        }
        if (Box_T_J.transform.localPosition.x <= -0.7f)
        {
            x = 1;
        }
    }
}
