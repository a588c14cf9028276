/// <summary>
/// Floating name label that follows a target transform in world space. World_UI sets Master, Parent
/// and world_name on a template and then clones it. Start reparents the clone, turns its UILabel
/// on, and sets the text and font size. It then sizes the Master_Life0 background sprite to 1.2
/// times the label's width and 2 times its height. Update keeps the label 0.6 units above Master
/// and destroys it once Master's x goes past 1000.
/// </summary>
public class World_Name : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform Master;

	public UnityEngine.Transform Parent;

	public string world_name;

	public UISprite Master_Life0;

	private UnityEngine.Transform this_transform;

	private UnityEngine.Vector3 pos1;

	public World_Name()
	{
	}

	private void Start()
	{
		this.this_transform = base.transform;
		this.this_transform.parent = this.Parent;
		((UnityEngine.Behaviour)(object)((UnityEngine.Component)this.this_transform).GetComponent<UILabel>()).enabled = true;
		((UnityEngine.Component)this.this_transform).GetComponent<UILabel>().text = string.Concat(string.Empty, world_name);
		((UnityEngine.Component)this.this_transform).GetComponent<UILabel>().fontSize = 150;
		// Scale is reset to 1 after reparenting, because assigning a parent keeps the world scale
		// and can leave localScale at some other value.
		base.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
		((UnityEngine.Component)((UnityEngine.Component)this.Master_Life0).transform).GetComponent<UIWidget>().SetRect(0f, 0f, ((UnityEngine.Component)this.this_transform).GetComponent<UIWidget>().localSize.x * 1.2f, ((UnityEngine.Component)this.this_transform).GetComponent<UIWidget>().localSize.y * 2f);
		((UnityEngine.Component)this.Master_Life0).transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
	}

	private void Update()
	{
		if (this.Master != null)
		{
			if (((UnityEngine.Component)this.Master).transform.position.x > 1000f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
			pos1 = new UnityEngine.Vector3(((UnityEngine.Component)this.Master).transform.position.x, ((UnityEngine.Component)this.Master).transform.position.y + 0.6f, ((UnityEngine.Component)this.Master).transform.position.z);
			this.this_transform.position = pos1;
		}
	}
}
