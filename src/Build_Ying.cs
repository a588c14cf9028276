/*
 * Optionally reparents itself, then applies the stored local position and scale and drops to
 * height -0.2.
 */
using UnityEngine;

public class Build_Ying : MonoBehaviour
{
    private Transform this_transform;
    public Transform Build_Ying_Parent;
    public Vector3 Build_Ying_Pos;
    public Vector3 Build_Ying_Size;
    void Start()
    {
        this_transform = transform;
        if (Build_Ying_Parent!=null)
        {
            this_transform.parent = Build_Ying_Parent;    
        }
        
        this_transform.localPosition = Build_Ying_Pos;
        // This comes after localPosition so that x and z keep the parent-relative placement and
        // only the world height is forced.
        this_transform.position = new Vector3(this_transform.position.x, -0.2f, this_transform.position.z);
        this_transform.localScale = Build_Ying_Size;

    }
    void Update()
    {
        

    }
}
