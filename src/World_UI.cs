/// <summary>
/// Scene-wide spawner for floating world labels. Awake stores this instance in the static Instance
/// so other scripts can call the Born_ methods. Start caches the transform, so those calls must
/// come after Start. Each Born_ method writes its data into a template component, disables the
/// template's UILabel and clones it; the clone's own Start reparents itself under this object and
/// turns the label back on. The template fields are overwritten on each call, so values from one
/// call stay on the template until the next call replaces them.
/// </summary>
public class World_UI : UnityEngine.MonoBehaviour
{
	public static World_UI Instance;

	public World_Name WorldUI_Name;

	public WordUI_TankName WorldUI_tankname;

	public World_UI_BuildName WorldUI_buildname;

	public World_UI_HitTS WorldUI_hitTS;

	private UnityEngine.Transform this_transform;

	public World_UI()
	{
	}

	private void Awake()
	{
		World_UI.Instance = this;
	}

	private void Start()
	{
		this.this_transform = base.transform;
	}

	private void Update()
	{
	}

	public void Born_Name(UnityEngine.Transform transform, string name)
	{
		this.WorldUI_Name.Master = transform;
		this.WorldUI_Name.Parent = this.this_transform;
		this.WorldUI_Name.world_name = name;
		((UnityEngine.Behaviour)(object)((UnityEngine.Component)this.WorldUI_Name).GetComponent<UILabel>()).enabled = false;
		UnityEngine.Object.Instantiate(this.WorldUI_Name, this.this_transform.position, this.this_transform.rotation);
	}

	public void Born_TankName(Tank tank)
	{
		this.WorldUI_tankname.Master = tank;
		this.WorldUI_tankname.Parent = this.this_transform;
		((UnityEngine.Behaviour)(object)((UnityEngine.Component)this.WorldUI_tankname).GetComponent<UILabel>()).enabled = false;
		UnityEngine.Object.Instantiate(this.WorldUI_tankname, this.this_transform.position, this.this_transform.rotation);
	}

	public void Born_BuildName(Build build)
	{
		this.WorldUI_buildname.Master = build;
		this.WorldUI_buildname.Parent = this.this_transform;
		((UnityEngine.Behaviour)(object)((UnityEngine.Component)this.WorldUI_buildname).GetComponent<UILabel>()).enabled = false;
		UnityEngine.Object.Instantiate(this.WorldUI_buildname, this.this_transform.position, this.this_transform.rotation);
	}

	public void Born_HitTS(UnityEngine.Vector3 pos, string text, int kind)
	{
		this.WorldUI_hitTS.Parent = this.this_transform;
		this.WorldUI_hitTS.HitTS_kind = kind;
		this.WorldUI_hitTS.hitts_text = text;
		((UnityEngine.Behaviour)(object)((UnityEngine.Component)this.WorldUI_hitTS).GetComponent<UILabel>()).enabled = false;
		// Hit text appears 0.5 to the right of and 0.7 above the given point; for example, a hit
		// at (2, 1, 0) shows at (2.5, 1.7, 0).
		UnityEngine.Object.Instantiate(this.WorldUI_hitTS, new UnityEngine.Vector3(pos.x + 0.5f, pos.y + 0.7f, pos.z), this.this_transform.rotation);
	}
}
