/*
 * Switches which of six mission pages is visible and publishes that page's anchor button and two
 * colliders to NewPanel. It then resets the mission boxes and redraws the page's twenty buttons.
 */
using UnityEngine;
public class NewUI_MaxMissionChange : MonoBehaviour {

	public int max_mission=1;
	public Transform aaa;

	public UILabel[] label = new UILabel[6];
	public KH_Mission[] kh_mission = new KH_Mission[6];
	public MissionBoxManager mbm;
	public UILabel label_no,label_name;
	void ReStart(){
		max_mission  = 1;
		MaxMissionChange(max_mission);
	}
	/// <summary>
	/// new_mm is 1-based, from 1 to 6, and label_no prefixes a zero, so 3 shows "03". The old page
	/// is hidden before max_mission is overwritten, so choosing the same page again still leaves it
	/// active.
	/// </summary>
	public void MaxMissionChange(int new_mm){
		label_no.text = "0"+new_mm;
		label_name.text = label[new_mm-1].text;
		Debug.Log("new_mm"+new_mm);
		
		kh_mission[max_mission-1].gameObject.SetActive(false);
		
		kh_mission[new_mm-1].gameObject.SetActive(true);
		kh_mission[new_mm-1].Start();
		max_mission = new_mm;
		NewPanel.Instance.KH_Mission_transform = kh_mission[new_mm-1].kh_mission_button[9].transform;
	
		NewPanel.Instance.KH_Collider1 = kh_mission[new_mm-1].kh_mission_part[0].GetComponent<BoxCollider>();
		NewPanel.Instance.KH_Collider2 = kh_mission[new_mm-1].kh_mission_part[1].GetComponent<BoxCollider>();
		mbm.ReStart();
		for(int i=0;i<20;i++){
			kh_mission[new_mm-1].kh_mission_button[i].SetBMP();
		}
	}
	void Update () {
	}
}
