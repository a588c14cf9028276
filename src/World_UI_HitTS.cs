/// <summary>
/// Floating hit text spawned by World_UI. Start turns the label on, sets its text and font size,
/// and picks the starting scale and colors from HitTS_kind. Kinds 1 and 2 grow from 0.1 to 1.3 at a
/// fixed spot and start fading after 0.4 s. Every other kind shrinks from its starting scale to 1,
/// and after 0.3 s it rises 1 unit per second while fading. The object is destroyed once the
/// label's alpha reaches 0.
/// </summary>
public class World_UI_HitTS : UnityEngine.MonoBehaviour
{
	public string hitts_text;

	public UnityEngine.Transform Parent;

	public int HitTS_kind;

	private UILabel uilabel;

	private UnityEngine.Transform this_transform;

	private UnityEngine.Vector3 pos0;

	private float sca;

	private float time1;

	public World_UI_HitTS()
	{
	}

	private void Start()
	{
		// Kinds other than 0, 1 and 2 keep this starting scale of 3 and the label's existing
		// colors.
		this.sca = 3f;
		this.this_transform = base.transform;
		this.this_transform.parent = this.Parent;
		((UnityEngine.Behaviour)(object)((UnityEngine.Component)this.this_transform).GetComponent<UILabel>()).enabled = true;
		this.uilabel = ((UnityEngine.Component)this.this_transform).GetComponent<UILabel>();
		this.uilabel.text = this.hitts_text;
		this.uilabel.fontSize = 150;
		Main.Instance.Main_Camera1.cullingMask = -1;
		switch (this.HitTS_kind)
		{
		case 0:
			this.sca = 1f;
			this.uilabel.color = new UnityEngine.Color(1f, 1f, 1f, 1f);
			this.uilabel.effectColor = new UnityEngine.Color(0f, 0f, 0f, 0.25f);
			break;
		case 1:
			this.sca = 0.1f;
			this.uilabel.color = new UnityEngine.Color(0.706f, 0.706f, 0.706f, 1f);
			this.uilabel.effectColor = new UnityEngine.Color(0f, 0f, 0f, 0.5f);
			break;
		case 2:
			this.sca = 0.1f;
			this.uilabel.color = new UnityEngine.Color(1f, 0.894f, 0.455f, 1f);
			this.uilabel.effectColor = new UnityEngine.Color(0f, 0f, 0f, 0.5f);
			break;
		}
		this.pos0 = base.transform.position;
		this.this_transform.localScale = new UnityEngine.Vector3(this.sca, this.sca, this.sca);
	}

	private void Update()
	{
		this.time1 += UnityEngine.Time.deltaTime;
		if (this.HitTS_kind == 1 || this.HitTS_kind == 2)
		{
			// Growth is 8 per second, so a scale of 0.1 reaches the 1.3 cap in 0.15 s; the fade
			// then waits until time1 reaches 0.4.
			this.sca = UnityEngine.Mathf.Min(1.3f, this.sca + 8f * UnityEngine.Time.deltaTime);
			this.this_transform.localScale = new UnityEngine.Vector3(this.sca, this.sca, this.sca);
			if (this.sca >= 1.3f && this.time1 >= 0.4f)
			{
				this.uilabel.color = new UnityEngine.Color(this.uilabel.color.r, this.uilabel.color.g, this.uilabel.color.b, this.uilabel.color.a - 1f * UnityEngine.Time.deltaTime);
			}
			this.this_transform.position = this.pos0;
		}
		else
		{
			// Kind 0 starts at 1, so it never shrinks; a starting scale of 3 takes 0.5 s to reach
			// 1. At 0.6 alpha per second, a fully opaque label fades out about 1.67 s after time1
			// passes 0.3.
			this.sca = UnityEngine.Mathf.Max(1f, this.sca - 4f * UnityEngine.Time.deltaTime);
			this.this_transform.localScale = new UnityEngine.Vector3(this.sca, this.sca, this.sca);
			if (this.time1 >= 0.3f)
			{
				this.pos0 = new UnityEngine.Vector3(this.pos0.x, this.pos0.y + 1f * UnityEngine.Time.deltaTime, this.pos0.z);
				this.uilabel.color = new UnityEngine.Color(this.uilabel.color.r, this.uilabel.color.g, this.uilabel.color.b, this.uilabel.color.a - 0.6f * UnityEngine.Time.deltaTime);
			}
			this.this_transform.position = this.pos0;
		}
		if ((double)this.uilabel.color.a <= 0.0)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
