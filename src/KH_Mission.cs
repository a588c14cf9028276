/*
 * Binds twenty MissionButton components, found as children MissionButton1 to MissionButton10 under
 * each of the two parts, and numbers them: each group of five shares a Mission_Big of k +
 * (max_mission - 1) × 4 with k from 1 to 4, and Mission_Min runs 1 to 5 within the group.
 * max_mission must be set before Start.
 */
using UnityEngine;

public class KH_Mission : MonoBehaviour
{
    public Transform[] kh_mission_part = new Transform[2];
    public int max_mission;
    public MissionButton[] kh_mission_button = new MissionButton[20];

    public void Start()
    {
        int j = 0;
        for (int i = 0; i < 10; i++)
        {
            j = i + 1;

            kh_mission_button[i] = kh_mission_part[0].transform.FindChild("MissionButton" + j).GetComponent<MissionButton>();

            if (i < 5)
            {
                // Example: max_mission 2 and i 7 give Mission_Big 2 + 4 = 6 and Mission_Min 3.
                kh_mission_button[i].Mission_Big = 1 + (max_mission - 1) * 4;
                kh_mission_button[i].Mission_Min = i + 1;
            }
            else
            {
                kh_mission_button[i].Mission_Big = 2 + (max_mission - 1) * 4;
                kh_mission_button[i].Mission_Min = (i - 5) + 1;
            }
        }
        for (int i = 10; i < 20; i++)
        {
            // j restarts at 1 for the second part, so i 13 finds MissionButton4 and, with
            // max_mission 2, gets Mission_Big 7 and Mission_Min 4.
            j = i - 9;

            kh_mission_button[i] = kh_mission_part[1].transform.FindChild("MissionButton" + j).GetComponent<MissionButton>();

            if (i < 15)
            {
                kh_mission_button[i].Mission_Big = 3 + (max_mission - 1) * 4;
                kh_mission_button[i].Mission_Min = i - 10 + 1;
            }
            else
            {
                kh_mission_button[i].Mission_Big = 4 + (max_mission - 1) * 4;
                kh_mission_button[i].Mission_Min = i - 15 + 1;
            }
        }
    }

    void Update()
    {

    }
}
