/*
 * Shows a kill feed of up to four lines, using indices 0–3 of the arrays. Each line has a shadow
 * GUIText placed slightly behind and offset from the main text. KM_ADD fills the first empty line,
 * or scrolls the lines up when all four are used. Update scrolls up one empty line every 3 s in
 * which no message arrives, so old lines clear one by one.
 */
using UnityEngine;

public class Kill_Message : MonoBehaviour {
	public static Kill_Message Instance;
	public string[] KM_Text=new string[5];
	public GUIText[] KM_GUIText=new GUIText[5];
	public GUIText[] KM_GUIText_Ying=new GUIText[5];
	private float time1;
	private string bb= "qqqqqqqqqqqqqqqqqq";
	private int cc = 1;

	private void Awake(){
		Instance=this;
	}
	// Use this for initialization
	void Start () {
		for(int i=0;i<5;i++){
			KM_GUIText[i].text="";
			KM_GUIText_Ying[i].text="";
			KM_GUIText_Ying[i].transform.localPosition=new Vector3(KM_GUIText[i].transform.localPosition.x+0.0015f,KM_GUIText[i].transform.localPosition.y-0.002f,KM_GUIText[i].transform.localPosition.z-1);
			// Sizes scale against a 540-pixel reference height: a base of 20 at 1080 px becomes
			// 40. The main text reads the shadow's size before the shadow is rescaled on the next
			// line.
			KM_GUIText[i].fontSize = (int)(KM_GUIText_Ying[i].fontSize*Screen.height/540f);
			KM_GUIText_Ying[i].fontSize = (int)(KM_GUIText_Ying[i].fontSize*Screen.height/540f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		time1+=Time.deltaTime;
		if(time1>=3){
			// The empty text scrolls the feed up without showing a new line.
			KM_UP("",1);
			time1=0;
		}
	}
	public void KM_ADD(string text, int color){
		time1=0;
		for(int i=0;i<4;i++){
			if(KM_GUIText[i].text==""){
				if(color%2==1){
					KM_GUIText[i].color=new Color(1,1,1,1);
					KM_GUIText_Ying[i].color=new Color(1,0.1f,0.1f, 1);
				}else if(color%2==0){
					KM_GUIText[i].color=new Color(1,1,1,1);
					KM_GUIText_Ying[i].color=new Color(0.3f,0.3f,1, 1);
				}
				KM_GUIText[i].text=text;
				KM_GUIText_Ying[i].text=text;
				break;
			}else if(i==3 && KM_GUIText[i].text!=null){
				KM_UP(text, color);
			}
		}
	}
	
	void KM_UP(string text1,int color1){
		KM_GUIText[0].text=KM_GUIText[1].text;
		KM_GUIText[1].text=KM_GUIText[2].text;
		KM_GUIText[2].text=KM_GUIText[3].text;
		KM_GUIText[3].text=text1;
		
		KM_GUIText_Ying[0].color=KM_GUIText_Ying[1].color;
		KM_GUIText_Ying[1].color=KM_GUIText_Ying[2].color;
		KM_GUIText_Ying[2].color=KM_GUIText_Ying[3].color;
		if(color1%2==1){
			KM_GUIText_Ying[3].color=new Color(0.5f,0,0,1);
		}else if(color1%2==0){
			KM_GUIText_Ying[3].color=new Color(0,0,1,1);
		}
		KM_GUIText_Ying[0].text=KM_GUIText_Ying[1].text;
		KM_GUIText_Ying[1].text=KM_GUIText_Ying[2].text;
		KM_GUIText_Ying[2].text=KM_GUIText_Ying[3].text;
		KM_GUIText_Ying[3].text=text1;
	}
	void OnGUI(){
	}
}
