/// <summary>
/// Moves its object every frame by a small local-space offset derived from deltaTime.
/// </summary>
public class Yan : UnityEngine.MonoBehaviour
{
	private UnityEngine.Transform this_transform;

	public Yan()
	{
	}

	private void Start()
	{
		this.this_transform = base.transform;
	}

	private void Update()
	{
		// num restarts at 0 each frame, so the step is 2·deltaTime on x and 1·deltaTime on y,
		// which is 2 and 1 units per second.
		var num = 0f;
		num += 0.1f * UnityEngine.Time.deltaTime;
		this.this_transform.Translate(new UnityEngine.Vector3(20f * num, 20f * num - UnityEngine.Time.deltaTime, 0f));
	}
}
