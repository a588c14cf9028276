/*
 * Shows a spinning wait indicator during network requests, with a retry panel on timeout. Awake
 * sets the static Instance for other callers. The retry button shows the indicator again and
 * resends MessageManager's np_second, with MessageManager as its listener.
 */
using UnityEngine;

public class Net_wait : MonoBehaviour {
	
	public static Net_wait Instance;
	public GameObject Net_wait_gameobject;
	
	public GameObject Net_Close_gameobject;
	public GameObject Net_Close_Button;
	
	/// <summary>
	/// Mirrors whether the indicator is shown.
	/// </summary>
	public bool ZT;
	
	public UILabel NW_Label;
	public UISprite NW_Sprite;
	
	void Awake () {
		Instance = this;
	}
	
	//开始转圈圈优化界面等待
	public void Wait_Start(){
		ZT = true;
		Net_wait_gameobject.SetActive(ZT);
	}
	
	//结束转圈圈优化界面等待
	public void Wait_End(){
		ZT = false;
		Net_wait_gameobject.SetActive(ZT);
	}
	
	//联网超时的处理
	public void NetClose_Open(){
		UIEventListener.Get(Net_Close_Button).onClick = Net_Close_Button_CallBack;
		Net_Close_gameobject.SetActive(true);
		Wait_End();
	}
	
	// Use this for initialization
	void Start () {
		if(MessageManager.Instance.UI_0){
			UIEventListener.Get(Net_Close_Button).onClick = Net_Close_Button_CallBack;
		}
	}
	
	void Net_Close_Button_CallBack (GameObject backButton){
		Wait_Start();
		Net_Close_gameobject.SetActive(false);
		MessageManager.Instance.np_second.setNetListener(MessageManager.Instance);
		NetManager.sendProtocol(MessageManager.Instance.np_second);
	}
	
	// Update is called once per frame
	void Update () {
		// Spins only while the indicator is shown.
		if(ZT){
			NW_Sprite.transform.Rotate(0.0f,0.0f,-300.1f*Time.deltaTime);
		}
	}
}
