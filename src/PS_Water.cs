/*
 * Scrolls this renderer's material texture each frame according to the mode x, from -4 to 6. Some
 * modes scale by wspeed, and some also change tiling or spin the object; any other x leaves the
 * material untouched. Reading renderer.material gives this renderer its own material instance, so
 * other objects sharing the material are not scrolled.
 */
using UnityEngine;

public class PS_Water : MonoBehaviour {

	public int x;
	public float wspeed;

	//fround//
	//-------------------------------------//
	void Start () {
	}
	
	//-------------------------------------//
	void Update () {
		// Mode -4 scales by wspeed, while modes -3 to 0 use fixed rates that ignore it; with
		// wspeed=2 this mode shifts the offset by -0.9 and -1.0 per second.
		if(x==-4){
			renderer.material.mainTextureOffset=new Vector2(renderer.material.mainTextureOffset.x-0.45f*wspeed*Time.deltaTime,renderer.material.mainTextureOffset.y-0.5f*wspeed*Time.deltaTime);
		}

		//lake//
		if(x==-3){
			renderer.material.mainTextureOffset=new Vector2(renderer.material.mainTextureOffset.x-0.4f*Time.deltaTime,renderer.material.mainTextureOffset.y-0.45f*Time.deltaTime);
		}
		if(x==-2){
			renderer.material.mainTextureOffset=new Vector2(renderer.material.mainTextureOffset.x-0.35f*Time.deltaTime,renderer.material.mainTextureOffset.y-0.4f*Time.deltaTime);
		}
		if(x==-1){
			renderer.material.mainTextureOffset=new Vector2(renderer.material.mainTextureOffset.x-0.2f*Time.deltaTime,renderer.material.mainTextureOffset.y-0.25f*Time.deltaTime);
		}

		//ocean//
		if(x==0){
			// Mode 0 forces tiling to (15,1) every frame, and mode 1 forces it back to (1,1), so
			// switching between them resets the repeat.
			renderer.material.mainTextureOffset=new Vector2(renderer.material.mainTextureOffset.x+0.4f*Time.deltaTime,renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureScale=new Vector2(15f,1);
		}
		if(x==1){
			renderer.material.mainTextureOffset=new Vector2(renderer.material.mainTextureOffset.x-1.4f*wspeed*Time.deltaTime,renderer.material.mainTextureOffset.y);
			renderer.material.mainTextureScale=new Vector2(1,1);
		}
		if(x==2){
			renderer.material.mainTextureOffset=new Vector2(renderer.material.mainTextureOffset.x,renderer.material.mainTextureOffset.y-1.4f*wspeed*Time.deltaTime);
		}

		//river//
		if(x==3){
			// Modes 3 and 5 also turn the object about y at 20.4*wspeed degrees per second, so
			// with wspeed=1 a full turn takes about 17.6 s.
			renderer.material.mainTextureOffset=new Vector2(renderer.material.mainTextureOffset.x,renderer.material.mainTextureOffset.y-1.4f*wspeed*Time.deltaTime);
			transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y+20.4f*wspeed*Time.deltaTime,transform.eulerAngles.z);
		}
		if(x==4){
			renderer.material.mainTextureOffset=new Vector2(renderer.material.mainTextureOffset.x-1.4f*wspeed*Time.deltaTime,renderer.material.mainTextureOffset.y);
		}
		if(x==5){
			renderer.material.mainTextureOffset=new Vector2(renderer.material.mainTextureOffset.x-1.4f*wspeed*Time.deltaTime,renderer.material.mainTextureOffset.y);	
			transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y+20.4f*wspeed*Time.deltaTime,transform.eulerAngles.z);
		}
		if(x==6){
			renderer.material.mainTextureOffset=new Vector2(renderer.material.mainTextureOffset.x,renderer.material.mainTextureOffset.y-1.4f*wspeed*Time.deltaTime);
			// Tiling grows 1.1 per second on both axes and stops at 100, so starting from 1 it
			// reaches the cap after 90 s.
			renderer.material.mainTextureScale=new Vector2(Mathf.Min(renderer.material.mainTextureScale.x+1.1f*Time.deltaTime,100),Mathf.Min(renderer.material.mainTextureScale.y+1.1f*Time.deltaTime,100));
		}
	}
}
