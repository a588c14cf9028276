/*
 * Lets the player pick one of three difficulty levels with three buttons and stores the choice in
 * Screen_QH.Instance.Mission_Hard. Start wires every button to one click handler, then replays the
 * stored level through it so the highlight matches. The handler plays a sound, records the index,
 * brightens the chosen button and greys the other two. Each frame, Update blocks clicks while
 * NewPanel reports BuyBuyBuy_0 true or NewPanel_ZT equal to 17.
 */
using UnityEngine;

public class NewUI_HardChange : MonoBehaviour {
	public GameObject[] HardChange_Button=new GameObject[3];

	BoxCollider box1;
	BoxCollider box2;
	BoxCollider box3;
	/// <summary>
	/// Grey tint for unselected buttons.
	/// </summary>
	Color color_a;
	// Use this for initialization
	void Start () {
		color_a = new Color(0.4f, 0.4f, 0.4f, 1);

		for (int i = 0; i < 3; i++) {
			UIEventListener.Get(HardChange_Button[i]).onClick = HardChange_Button_CallBack;
		}

		HardChange_Button[0].GetComponent<UISprite>().color= new Color(1, 1, 1, 1);
		HardChange_Button[1].GetComponent<UISprite>().color= color_a;
		HardChange_Button[2].GetComponent<UISprite>().color= color_a;

		 box1=HardChange_Button [0].GetComponent<BoxCollider> ();
		 box2=HardChange_Button [1].GetComponent<BoxCollider> ();
		 box3=HardChange_Button [2].GetComponent<BoxCollider> ();
		// Mission_Hard must be 0, 1 or 2 here or indexing throws; this call also plays the click
		// sound at startup.
		HardChange_Button_CallBack (HardChange_Button [Screen_QH.Instance.Mission_Hard]);
	}
		/// <summary>
		/// A GameObject matching none of the three buttons changes nothing.
		/// </summary>
		void HardChange_Button_CallBack(GameObject backButton){
		if (backButton == HardChange_Button [0]) {
			NewUI_Music.Instance.Sound_Play(1);
			Screen_QH.Instance.Mission_Hard = 0;
			HardChange_Button[0].GetComponent<UISprite>().color= new Color(1, 1, 1, 1);
			HardChange_Button[1].GetComponent<UISprite>().color= color_a;
			HardChange_Button[2].GetComponent<UISprite>().color= color_a;
		} else if (backButton == HardChange_Button [1]) {
			NewUI_Music.Instance.Sound_Play(1);
			Screen_QH.Instance.Mission_Hard = 1;
			HardChange_Button[1].GetComponent<UISprite>().color= new Color(1, 1, 1, 1);
			HardChange_Button[0].GetComponent<UISprite>().color= color_a;
			HardChange_Button[2].GetComponent<UISprite>().color= color_a;
		} else if (backButton == HardChange_Button [2]) {
			NewUI_Music.Instance.Sound_Play(1);
			Screen_QH.Instance.Mission_Hard = 2;
			HardChange_Button[2].GetComponent<UISprite>().color= new Color(1, 1, 1, 1);
			HardChange_Button[1].GetComponent<UISprite>().color= color_a;
			HardChange_Button[0].GetComponent<UISprite>().color= color_a;
		}
	}
	// Update is called once per frame
	void Update () {
		// Colliders are reset every frame, so enabling them elsewhere does not last.
		if (NewPanel.Instance.BuyBuyBuy_0 == false && NewPanel.Instance.NewPanel_ZT != 17) {
			box1.enabled=true;
			box2.enabled=true;
			box3.enabled=true;
		} else {
			box1.enabled=false;
			box2.enabled=false;
			box3.enabled=false;
		}
	}
}
