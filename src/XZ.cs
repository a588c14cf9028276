/// <summary>
/// Spins its object every frame at xz1, xz2 and xz3 degrees per second about x, y and z. Scaling by
/// deltaTime keeps the speed the same at any frame rate.
/// </summary>
public class XZ : UnityEngine.MonoBehaviour
{
	public float xz1;

	public float xz2;

	public float xz3;

	private UnityEngine.Transform this_transform;

	public XZ()
	{
	}

	private void Start()
	{
		this.this_transform = base.transform;
	}

	private void Update()
	{
		this.this_transform.Rotate(new UnityEngine.Vector3(this.xz1 * UnityEngine.Time.deltaTime, this.xz2 * UnityEngine.Time.deltaTime, this.xz3 * UnityEngine.Time.deltaTime));
	}
}
