/// <summary>
/// Plain record of a prop id and its count; Start and Update are empty.
/// </summary>
public class User_Item : UnityEngine.MonoBehaviour
{
	public int id;

	public int prop_id;

	public int prop_num;

	public User_Item()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
