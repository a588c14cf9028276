using UnityEngine;

public class NewUI : MonoBehaviour {
	public GameObject NewUI_GoInPVP_Button;

	// Use this for initialization
	void Start () {

		// Clicking the PVP button calls NewUI_GoInPVP_Button_Call, which asks Screen_QH to switch
		// to the "Fight PVP 0" screen.
		UIEventListener.Get (NewUI_GoInPVP_Button).onClick = NewUI_GoInPVP_Button_Call;
	}
	void NewUI_GoInPVP_Button_Call(GameObject button){
		Debug.Log (123);
		Screen_QH.Instance.Screen_QH_0 ("Fight PVP 0");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
