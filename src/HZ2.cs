/*
 * Floats a GUI text with a shadow copy (HZ2_2), which mirrors the text and font size. HZ2_FS
 * selects the mode. In mode 1 the text rises slowly and fades once it is above 0.86. In mode 2 it
 * rises to 0.25 and then falls back, either after 3 s or as soon as the matching Main counter
 * changes, and it is destroyed at 5 s. start_hz snapshots that counter in Start, so a later change
 * marks this text as superseded.
 */
using UnityEngine;
using System.Collections;

public class HZ2 : MonoBehaviour {
	
	public GUIText HZ2_1;
	public GUIText HZ2_2;
	public string HZ2_Text;
	private bool hz2_0 = false ;
	private int start_hz  ;
	public int HZ2_FS = 1 ;
	public string  HZ2_name;
	public int BJ_color;
	public int BJ_size;
	private float hz_speed;
	// Use this for initialization
	void Start () {
		HZ2_2.fontSize = HZ2_1.fontSize;
		if ( HZ2_name != null)
			name = HZ2_name;
		if (HZ2_FS == 1){
			start_hz = Main.Instance.hz2_z;
		}
		if (HZ2_FS == 2){
			start_hz = Main.Instance.hz2_z2;
		}
		HZ2_2.text = HZ2_1.text ;
		// The font is 4% of the screen width, so a 1920-pixel-wide screen gives size 76.
		float a =0.04f;
		if (HZ2_FS == 1){
			HZ2_1.fontSize = (int)(Screen.width  *a)  ;
		}else{
			HZ2_1.fontSize = (int)(Screen.width  *a)  ;
			StartCoroutine (LL (3f,1));
			StartCoroutine (LL (5f,2));
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (HZ2_FS == 1){
			if (start_hz == Main.Instance.hz2_z)
				hz_speed = 1f;
			else
				hz_speed = 1f;
		}
		if (HZ2_FS == 2){
			// If the counter has moved since Start, a newer text exists, so this one drops at 1.5
			// times the speed.
			if (start_hz == Main.Instance.hz2_z2)
				hz_speed = 1f;
			else{
				hz_speed = 1.5f;
				hz2_0 = true;
			}
		}
		if (HZ2_FS == 1){
			HZ2_1.transform.position = new Vector3 (HZ2_1.transform.position.x ,HZ2_1.transform.position.y +0.05f * Time.deltaTime  , 0f);
			HZ2_2.fontSize = HZ2_1.fontSize;
			if (HZ2_1.transform.position.y >= 0.86f){
				HZ2_1.color = new Color (HZ2_1.color.r , HZ2_1.color.g , HZ2_1.color.b , HZ2_1.color.a - 1.5f *  Time.deltaTime );
				HZ2_2.color = new Color     (HZ2_2.color.r , HZ2_2.color.g , HZ2_2.color.b , HZ2_2.color.a - 1.5f * Time.deltaTime  );
			}
		}
		if (HZ2_FS == 2){
			if (!hz2_0){
				// The Min clamp caps the rise at 0.25. On the way down the same clamp never binds.
				HZ2_1.transform.position = new Vector3 (HZ2_1.transform.position.x , Mathf.Min ((HZ2_1.transform.position.y + 1.05f *  Time.deltaTime * hz_speed  ) , 0.25f)  , 0f);
			}
			if (hz2_0){
				HZ2_1.transform.position = new Vector3 (HZ2_1.transform.position.x ,  Mathf.Min(( HZ2_1.transform.position.y - 1.05f * Time.deltaTime *hz_speed)  , 0.25f) , 0f);
				
			}
			HZ2_2.fontSize = HZ2_1.fontSize;
			// The shadow offset grows with the font. Size 76 gives 76 / 10 - 2 = 5 pixels right
			// and 5 down, using integer division.
			HZ2_2.pixelOffset = new Vector2 (HZ2_1.fontSize / 10 -2    ,  2 - HZ2_1.fontSize / 10    );
		}
		
		// Only mode 1 lowers alpha, so a mode 2 text leaves through the 5-second coroutine
		// instead.
		if (HZ2_1.color.a <= 0f){
			Destroy (this.gameObject);
		}
	}
	
	IEnumerator LL (float TIME1 , int  x){
		yield return new WaitForSeconds (TIME1);
		if (x == 1){
			hz2_0 = true;
		}
		if (x == 2){
			Destroy (this.gameObject);
		}
		
	}
}
