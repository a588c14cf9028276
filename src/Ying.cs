/// <summary>
/// Keeps its object at height 0.2 at its parent's x. It is offset on z from the parent by an amount
/// that depends on the object's own y rotation.
/// </summary>
public class Ying : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform Ying_0;

	public float y_jd;

	public float y1;

	public float y2;

	public float x1;

	public float z1;

	public UnityEngine.Vector3 v1;

	private UnityEngine.Transform this_transform;

	public Ying()
	{
	}

	private void Start()
	{
		this.this_transform = base.transform;
		this.Ying_0 = this.this_transform.parent;
		this.z1 = 0.08f;
	}

	private void Update()
	{
		this.v1 = this.this_transform.position;
		this.y_jd = this.this_transform.eulerAngles.y;
		this.y1 = UnityEngine.Mathf.Abs(this.y_jd - 180f);
		this.y2 = UnityEngine.Mathf.Abs(this.y_jd - 180f);
		this.x1 = JS(this.y_jd, 0.02f);
		this.z1 = JS(this.y_jd, 0.02f);
		this.this_transform.position = new UnityEngine.Vector3(this.Ying_0.position.x, 0.2f, this.Ying_0.position.z + this.z1);
	}

	/// <summary>
	/// Piecewise-linear in the angle; with a = 0.02 it gives 3a at 0°, a at 90°, 4a at 180°, 5a at
	/// 270°, and back to 3a at 360°. For example, 45° gives 0.04, and angles outside 0 to 360 give
	/// 0.
	/// </summary>
	private float JS(float y, float a)
	{
		var num = a;
		var num2 = a * 3f;
		var num3 = a * 4f;
		var num4 = a * 5f;
		var num5 = 0f;
		if (y >= 0f && y < 90f)
		{
			num5 = num2 - y / 90f * (num2 - num);
		}
		if (y >= 90f && y < 180f)
		{
			num5 = num + (y - 90f) / 90f * (num3 - num);
		}
		if (y >= 180f && y < 270f)
		{
			num5 = num3 + (y - 180f) / 90f * (num4 - num3);
		}
		if (y >= 270f && y <= 360f)
		{
			num5 = num4 - (y - 270f) / 90f * (num4 - num2);
		}
		return num5;
	}
}
