/*
 * Waypoint trigger for enemy tanks, detected through their collider. An end point removes a
 * resource vehicle whose bornNo differs from this point's number and updates the resource counters
 * and task display. Every point stamps its number on the tank and sends kind 71 vehicles on to
 * destination; in mission 10003, even-numbered tanks not chasing the player are also redirected.
 */
using UnityEngine;

public class Navigation : MonoBehaviour {
    public Transform destination;
    public int number;

    public void OnTriggerEnter(Collider other)
    {
        if (transform.name.Contains("end"))
        {
            if (other.name == "S_31" && other.transform.parent.GetComponent<Enemy1>().bornNo != number)
            {
                Instantiate(TX_Manage.Instance.Eat, new Vector3(other.transform.position.x,
                other.transform.position.y - 0.5f, other.transform.position.z), TX_Manage.Instance.Eat.transform.rotation);
                Destroy(other.transform.parent.parent.gameObject);
                Mini_Map.Instance.Remove_Pos(other.transform);
                CreateResourceEnemyRule._instance.resourceEnemyNum -= 1;
                CreateResourceEnemyRule._instance.resEnemyNumNow -= 1;
                Challenge.Instance.refreshTaskShow();
            }
        }
        // Runs even after the removal above, because Destroy takes effect at the end of the frame
        // and the parent is still reachable.
        if (other.name == "S_31")
        {
            other.transform.parent.GetComponent<Enemy1>().bornNo = number;
            if (other.transform.parent.GetComponent<Enemy1>().Enemy1_enemy0.Enemy0_Tank_Kind == 71)
            {
                other.transform.parent.GetComponent<Enemy1>().KZ10(destination);
                other.transform.parent.GetComponent<Enemy1>().AI_Move_MB = destination;
            }
        }
        if (Challenge.Instance.Challenge_MinMission == 10003 && other.transform.name.Contains("S") && !other.CompareTag("Player_1") && other.transform.parent.GetComponent<Enemy1>().AI_Move_MB != Main.Instance.Main_Player_Tank0.transform && other.transform.parent.GetComponent<Enemy1>().Tank_ID % 2 != 1)
        {
            other.transform.parent.GetComponent<Enemy1>().KZ10(destination);
            other.transform.parent.GetComponent<Enemy1>().AI_Move_MB = destination;
        }
    }
}
