/*
 * Moves a falling object that drifts sideways while a companion marker under it on the ground
 * follows it, grows and fades in. When the object first passes below ground, it spawns BOX_F_BOX0
 * in its place and removes the marker, and it is destroyed once below -2.
 */
using UnityEngine;
using System.Collections;

public class BOX_F : MonoBehaviour {
	
	private float b ;
	
	public Transform BOX_F_BOX0;
	public Transform BOX_F_YING;
	
	private bool BOX_F_0 = true ;
	
	private Transform this_transform;
	void Start () {
		this_transform = transform ;
		StartCoroutine(FF(Random.Range(0.8f,1.5f)));
	}
	
	/// <summary>
	/// Waits 0.8 to 1.5 s, picks a new drift, then calls Start, which starts another wait, so the
	/// drift keeps being re-rolled.
	/// </summary>
	IEnumerator FF(float TIME1)
    {
        yield return new WaitForSeconds(TIME1);
		b = Random.Range(-0.5f,-0.1f);	
        Start ();
    }	
	
	void Update () {
		
		if ( BOX_F_0 == false ) {
			b = 0 ;
		}
		// Local-space move: a drift b of -0.3 gives +0.3 on x and -0.3 on z per second, on top of
		// a steady fall of 0.5.
		this_transform.Translate (  - b * Time.deltaTime , - 0.5f * Time.deltaTime , b * Time.deltaTime );
		if ( this_transform.position.y < 0 && BOX_F_0 == true ) {
			
			BOX_F_0 = false ;		
			Instantiate ( BOX_F_BOX0 , this_transform.position , this_transform.rotation );		
			Destroy(BOX_F_YING.gameObject);
		}
		
		if ( this_transform.position.y < -2 ) {
			Destroy(gameObject);
		}
		
		if ( BOX_F_YING  ) {
			BOX_F_YING.position = new Vector3 ( this_transform.position.x , 0 , this_transform.position.z);
			if ( BOX_F_YING.renderer.material.GetColor("_TintColor").a < 250 ) {
			BOX_F_YING.renderer.material.SetColor("_TintColor",new Color( BOX_F_YING.renderer.material.GetColor("_TintColor").r , BOX_F_YING.renderer.material.GetColor("_TintColor").g ,  BOX_F_YING.renderer.material.GetColor("_TintColor").b , BOX_F_YING.renderer.material.GetColor("_TintColor").a + 0.0001f  ));	
			}
		
			if ( BOX_F_YING.localScale.x < 2 ) {
			BOX_F_YING.localScale = new Vector3( BOX_F_YING.localScale.x + 0.001f , BOX_F_YING.localScale.y + 0.001f , BOX_F_YING.localScale.z + 0.001f);	
		}
		}
	}
}
