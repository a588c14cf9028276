using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Briefing of a story mission: once the layout is loaded, the girl says the layout's
/// Map_RW.Girl_talk_text1 and Girl_talk_text2, one line at a time. Each line stays until the
/// button is clicked or Girl_Talk_Time seconds have passed. While she talks Girl_Talk_0 is true,
/// which holds the battle clock, the enemy spawns and the camera. Girl_Talk_Panel must be a child
/// object, not the one carrying this component.
/// </summary>
public class Girl_Talk : MonoBehaviour {
	public static Girl_Talk Instance;

	public bool Girl_Talk_0;

	public GameObject Girl_Talk_Panel;
	public UILabel Girl_Talk_Text;
	public GameObject Girl_Talk_Button;
	public float Girl_Talk_Time = 4f;

	private List<string> GT_Lines = new List<string>();
	private bool GT_Checked;
	private float GT_time;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		if (Girl_Talk_Button != null)
		{
			UIEventListener.Get(Girl_Talk_Button).onClick = Girl_Talk_Button_Call;
		}
		if (Girl_Talk_Panel != null)
		{
			Girl_Talk_Panel.SetActive(false);
		}
	}

	// LateUpdate: by the end of the first frame Main.Start has loaded the layout.
	void LateUpdate()
	{
		if (!GT_Checked)
		{
			GT_Checked = true;
			Map_RW rw = Challenge.Instance.Challenge_Map_RW;
			// The tutorial (mission 0) has its own guide in Learn.
			if (rw != null && Challenge.Instance.Challenge_MinMission != 0)
			{
				if (!string.IsNullOrEmpty(rw.Girl_talk_text1))
				{
					GT_Lines.Add(rw.Girl_talk_text1);
				}
				if (!string.IsNullOrEmpty(rw.Girl_talk_text2))
				{
					GT_Lines.Add(rw.Girl_talk_text2);
				}
				if (GT_Lines.Count > 0)
				{
					Girl_Talk_0 = true;
					GT_Show();
				}
			}
			return;
		}
		if (Girl_Talk_0)
		{
			GT_time += Time.deltaTime;
			if (GT_time >= Girl_Talk_Time)
			{
				GT_Next();
			}
		}
	}

	void Girl_Talk_Button_Call(GameObject backButton)
	{
		if (Girl_Talk_0)
		{
			GT_Next();
		}
	}

	void GT_Show()
	{
		GT_time = 0;
		if (Girl_Talk_Panel != null)
		{
			Girl_Talk_Panel.SetActive(true);
		}
		if (Girl_Talk_Text != null)
		{
			Girl_Talk_Text.text = GT_Lines[0];
		}
	}

	void GT_Next()
	{
		GT_Lines.RemoveAt(0);
		if (GT_Lines.Count > 0)
		{
			GT_Show();
			return;
		}
		Girl_Talk_0 = false;
		if (Girl_Talk_Panel != null)
		{
			Girl_Talk_Panel.SetActive(false);
		}
	}
}
