/*
 * Sets up a pickup from box_kind. For a Box1 tag it retags the object and picks the quad material
 * by box_kind, then it sets the height to 0.2 and destroys the pickup after 20 s.
 */
using UnityEngine;
using System.Collections;

public class Box : MonoBehaviour {
	
	public int box_kind;
	
	public Material[] box_material ;
	
	public Transform quad;
	
	private Transform this_transform;
    void Start () {
		this_transform = transform ;  
		if ( this_transform.tag == "Box1" ){
			// Kinds 1 to 10 become BoxN and higher kinds become BoxWN, so 13 gives BoxW3; kind 0
			// keeps Box1.
			if ( box_kind <= 10 ){
				if ( box_kind == 0 ){
					
				}
				else{
					this_transform.tag = "Box" + box_kind ;
				}
			}
			else{
				this_transform.tag = "BoxW" + (box_kind - 10) ;
			}
			quad.renderer.material = box_material[box_kind];
		}
		this_transform.position = new Vector3(this_transform.position.x , 0.2f , this_transform.position.z);
		StartCoroutine(DDD (20));
    }
	
	void Update () {
		
	}
	
	IEnumerator DDD(float TIME1)
    {
        yield return new WaitForSeconds(TIME1);
        Destroy (gameObject);
    }
}
