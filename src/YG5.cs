/// <summary>
/// Shows the Tank_Guang1 light while the linked Touch1's YG1_Light_0 flag is set, and hides it by
/// scaling it to zero when the flag is clear.
/// </summary>
public class YG5 : UnityEngine.MonoBehaviour
{
	public Touch1 YG5_YG2;

	public UnityEngine.Transform Tank_Guang1;

	private UnityEngine.Transform this_transform;

	public YG5()
	{
	}

	private void Start()
	{
		this.this_transform = base.transform;
	}

	private void Update()
	{
		if (!this.YG5_YG2.YG1_Light_0)
		{
			((UnityEngine.Component)this.Tank_Guang1).transform.localScale = new UnityEngine.Vector3(0f, 0f, 0f);
		}
		else if (this.YG5_YG2.YG1_Light_0)
		{
			((UnityEngine.Component)this.Tank_Guang1).transform.localScale = new UnityEngine.Vector3(12f, 12f, 12f);
			// Maps the Touch1 local x and y onto this object's local x and z: subtract 0.83 and
			// 0.25, then multiply by 100. For example, an x of 1.0 becomes 17. Tank_Guang1 is then
			// turned to face this object.
			base.transform.localPosition = new UnityEngine.Vector3((((UnityEngine.Component)this.YG5_YG2).transform.localPosition.x - 0.83f) * 100f, base.transform.localPosition.y, (((UnityEngine.Component)this.YG5_YG2).transform.localPosition.y - 0.25f) * 100f);
			this.Tank_Guang1.LookAt(this.this_transform);
		}
	}
}
