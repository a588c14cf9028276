/*
 * Removes its own GameObject once the linked Build's stage, read as an integer, reaches 5 or more.
 */
using UnityEngine;

public class Build_Notice : MonoBehaviour
{
    public Build Build_Notice_Master;


    void Start ()
    {
	
	}


	void Update ()
    {
        if ((int)Build_Notice_Master.BuildDestroy >= 5)
        {
            Destroy(gameObject);
        }
    }
}
