/// <summary>
/// Name label and health bar that hang over a Build. Start picks the label text and background tint
/// from the build's BuildZY value and the current Challenge_MinMission. It then fixes the label at
/// an offset from the build's starting position. Update recomputes the health ratio whenever
/// BuildLife changes and drains two bar sprites toward that ratio at different speeds. It fades the
/// bars once the slower sprite catches up, and removes the label when BuildDestroy reaches 5.
/// </summary>
public class World_UI_BuildName : UnityEngine.MonoBehaviour
{
	public Build Master;

	public UnityEngine.Transform Parent;

	public UISprite Master_Life0;

	public UISprite Master_Life1;

	public UISprite Master_Life2;

	public UISprite Master_Life3;

	private UILabel uilabel;

	private UnityEngine.Transform this_transform;

	private UnityEngine.Vector3 pos0;

	private float master_life;

	private float master_life100;

	private string buildname = string.Empty;

	public World_UI_BuildName()
	{
	}

	private void Start()
	{
		this.this_transform = base.transform;
		this.this_transform.parent = this.Parent;
		((UnityEngine.Behaviour)(object)((UnityEngine.Component)this.this_transform).GetComponent<UILabel>()).enabled = true;
		this.uilabel = ((UnityEngine.Component)this.this_transform).GetComponent<UILabel>();
		// BuildZY 1 gets a blue background and a friendly-side name, and BuildZY 2 gets a red
		// background and a mission-specific name. Any other value leaves the text empty and
		// shrinks the background to zero size.
		if (this.Master.BuildZY == 1)
		{
			if (Challenge.Instance.Challenge_MinMission == 16)
			{
				this.buildname = "[友军]野战医院";
			}
			else
			{
				this.buildname = "[友军]指挥部";
			}
			((UnityEngine.Component)this.this_transform).GetComponent<UILabel>().text = this.buildname;
			this.Master_Life0.color = new UnityEngine.Color(0f, 0.51f, 0.902f, 0.5f);
			((UnityEngine.Component)(object)((UnityEngine.Component)this.Master_Life0).transform).GetComponent<UIWidget>().SetRect(0f, 0f, ((UnityEngine.Component)this.this_transform).GetComponent<UIWidget>().localSize.x * 1.2f, ((UnityEngine.Component)this.this_transform).GetComponent<UIWidget>().localSize.y * 2f);
		}
		else if (this.Master.BuildZY == 2)
		{
			// Missions other than 4, 6, 11, 12 and 18 leave buildname as the empty string it
			// started with.
			if (Challenge.Instance.Challenge_MinMission == 4)
			{
				this.buildname = "[敌军]岸防炮";
			}
			else if (Challenge.Instance.Challenge_MinMission == 6)
			{
				this.buildname = "[敌军]作战堡垒";
			}
			else if (Challenge.Instance.Challenge_MinMission == 11)
			{
				this.buildname = "[敌军]高炮阵地";
			}
			else if (Challenge.Instance.Challenge_MinMission == 12)
			{
				this.buildname = "[敌军]桥梁";
			}
			else if (Challenge.Instance.Challenge_MinMission == 18)
			{
				this.buildname = "[敌军]火车";
			}
			((UnityEngine.Component)this.this_transform).GetComponent<UILabel>().text = this.buildname;
			this.Master_Life0.color = new UnityEngine.Color(1f, 0.235f, 0f, 0.5f);
			((UnityEngine.Component)(object)((UnityEngine.Component)this.Master_Life0).transform).GetComponent<UIWidget>().SetRect(0f, 0f, ((UnityEngine.Component)this.this_transform).GetComponent<UIWidget>().localSize.x * 1.2f, ((UnityEngine.Component)this.this_transform).GetComponent<UIWidget>().localSize.y * 2f);
		}
		else
		{
			((UnityEngine.Component)this.this_transform).GetComponent<UILabel>().text = string.Empty;
			((UnityEngine.Component)(object)((UnityEngine.Component)this.Master_Life0).transform).GetComponent<UIWidget>().SetRect(0f, 0f, 0f, 0f);
		}
		this.uilabel.fontSize = 150;
		base.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
		// A culling mask of -1 sets every layer bit, so the camera renders all layers, including
		// this label's.
		Main.Instance.Main_Camera1.cullingMask = -1;
		// The position is captured only here and reused by Update, so the label stays at this spot
		// even if the build moves.
		this.pos0 = new UnityEngine.Vector3(((UnityEngine.Component)this.Master).transform.position.x + 0.65f, ((UnityEngine.Component)this.Master).transform.position.y + 0.85f, ((UnityEngine.Component)this.Master).transform.position.z);
		this.master_life = (float)this.Master.BuildLife;
		// Ratio of current life to starting life; for example, 300 of 1200 gives 0.25. A
		// BuildLife_0 of zero gives infinity or NaN.
		this.master_life100 = (float)this.Master.BuildLife / (float)this.Master.BuildLife_0;
		((UnityEngine.Component)this.Master_Life0).transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
	}

	private void Update()
	{
		this.this_transform.position = this.pos0;
		// Any change in life recomputes the ratio and restores full alpha on all three sprites,
		// which undoes any fade already in progress.
		if (this.master_life != (float)this.Master.BuildLife)
		{
			this.master_life100 = (float)this.Master.BuildLife / (float)this.Master.BuildLife_0;
			this.master_life = this.Master.BuildLife;
			this.Master_Life1.color = new UnityEngine.Color(1f, 0f, 0f, 1f);
			this.Master_Life2.color = new UnityEngine.Color(1f, 1f, 1f, 1f);
			this.Master_Life3.color = new UnityEngine.Color(0f, 0f, 0f, 1f);
		}
		// Life1 moves at 2 fill units per second and Life2 at 0.4. After a drop from 1.0 to 0.5,
		// Life1 arrives in 0.25 s while Life2 trails for 1.25 s.
		this.Master_Life1.fillAmount = UnityEngine.Mathf.MoveTowards(this.Master_Life1.fillAmount, this.master_life100, 2f * UnityEngine.Time.deltaTime);
		this.Master_Life2.fillAmount = UnityEngine.Mathf.MoveTowards(this.Master_Life2.fillAmount, this.master_life100, 0.4f * UnityEngine.Time.deltaTime);
		// Exact equality works because MoveTowards returns the target itself once it is within one
		// step. From then on, all three sprites lose 1 alpha per second, each taking its alpha
		// from Life1.
		if (this.Master_Life2.fillAmount == this.master_life100)
		{
			this.Master_Life1.color = new UnityEngine.Color(1f, 0f, 0f, this.Master_Life1.color.a - 1f * UnityEngine.Time.deltaTime);
			this.Master_Life2.color = new UnityEngine.Color(1f, 1f, 1f, this.Master_Life1.color.a);
			this.Master_Life3.color = new UnityEngine.Color(0f, 0f, 0f, this.Master_Life1.color.a);
		}
		// BuildDestroy is cast to int, so the label is removed at any value of 5 or above.
		if ((int)this.Master.BuildDestroy >= 5)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
