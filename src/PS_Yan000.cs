/*
 * Spawns twenty puffs at this object's position and rotation when it starts.
 */
using UnityEngine;

public class PS_Yan000 : MonoBehaviour {

    public PS_Yan0 PS_Yan000_PS1;

    void Start () {

        for (int i = 0; i < 20; i++)
        {
            // Each copy's Start later reads this field to parent itself under this transform.
            PS_Yan000_PS1.PS_Yan0_Parent = transform;
            Instantiate(PS_Yan000_PS1 , transform.position , transform.rotation);
        }

    }

    void Update () {
        
    }
}
