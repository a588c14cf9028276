/// <summary>
/// Plain record of one entry tied to a ColTime through coltime_id; its Start and Update do nothing.
/// </summary>
public class ColTime_Get : UnityEngine.MonoBehaviour
{
	public int id;

	public int coltime_id;

	public int type;

	public int it_id;

	public int maxnum;

	public ColTime_Get()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
