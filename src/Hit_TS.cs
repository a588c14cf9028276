/*
 * Shows a floating hit label on two TextMeshes with the same text, where Hit_TS2 is tinted by
 * kind. Kind 0 starts at size 45, shrinks to 25 and drifts up and to the left. Kinds 1 (yellow)
 * and 2 (red) start at size 10 and grow to 30 in place. Once the size threshold is reached a timer
 * runs. After 1 s both meshes fade at 1 alpha per second, and the object is destroyed when Hit_TS1
 * reaches zero alpha.
 */
using UnityEngine;

public class Hit_TS : MonoBehaviour {
	public Transform Hit;
	public TextMesh Hit_TS1;
	public TextMesh Hit_TS2;
	public string Hit_Text;
	private float speed;
	private float fsize;
	public int Hit_kind;
	private float time;
	// Use this for initialization
	void Start () {
		// Any other kind leaves fsize and speed at 0 and keeps the TS2 colour. In Update it takes
		// the shrink branch, where Max snaps the size straight to 25.
		switch (Hit_kind){
		case 0:
			fsize = 45f;
			Hit_TS2.color = new Color (1f , 1f , 1f , 1f);
			speed = 0.08f;
			break;
		case 1:
			fsize = 10f;
			Hit_TS2.color = new Color (1f , 1f , 0f , 1f);
			speed = 0f;
			break;
		case 2:
			fsize = 10f;
			Hit_TS2.color = new Color (1f , 0f , 0f , 1f);
			speed = 0f;
			break;
		}
		
		Hit_TS1.text = string.Empty + Hit_Text;
		Hit_TS2.text = string.Empty + Hit_Text;
		Hit_TS1.fontSize = (int)fsize;
		Hit_TS2.fontSize = (int)fsize;
	}
	
	// Update is called once per frame
	void Update () {
		if (Hit_kind == 1 || Hit_kind == 2){
			// The size grows at 80 per second. From 10 it passes 20 after 0.125 s, which starts
			// the timer, and it keeps growing until it reaches 30 at 0.25 s.
			fsize = Mathf.Min (30f , fsize + 80 * Time.deltaTime);
			Hit_TS1.fontSize = (int)fsize;
			Hit_TS2.fontSize = (int)fsize;
			if (Hit_TS1.fontSize >= 20){
				time += Time.deltaTime;
				if (time >= 1f){
					Hit_TS1.color = new Color (Hit_TS1.color.r , Hit_TS1.color.g , Hit_TS1.color.b , Hit_TS1.color.a - 1f * Time.deltaTime);
					Hit_TS2.color = new Color (Hit_TS2.color.r , Hit_TS2.color.g , Hit_TS2.color.b , Hit_TS2.color.a - 1f * Time.deltaTime);
				}
			}
		}else{
			fsize = Mathf.Max (25f , fsize - 80 * Time.deltaTime);
			Hit_TS1.fontSize = (int)fsize;
			Hit_TS2.fontSize = (int)fsize;
			if (Hit_TS1.fontSize <= 25){
				time += Time.deltaTime;
				if (time >= 1f){
					Hit_TS1.color = new Color (Hit_TS1.color.r , Hit_TS1.color.g , Hit_TS1.color.b , Hit_TS1.color.a - 1f * Time.deltaTime);
					Hit_TS2.color = new Color (Hit_TS2.color.r , Hit_TS2.color.g , Hit_TS2.color.b , Hit_TS2.color.a - 1f * Time.deltaTime);
				}
				// The drift is 5 * 0.08 = 0.4 units per second left and 0.24 up in local space. It
				// only happens once the size has settled at 25.
				Hit.transform.localPosition = new Vector3 (Hit.transform.localPosition.x - 5f * speed * Time.deltaTime , Hit.transform.localPosition.y + 3f * speed *Time.deltaTime , Hit.transform.localPosition.z );
			}
		}
		
		if (Hit_TS1.color.a <= 0f){
			Destroy (this.gameObject);
		}
		
	}
}
