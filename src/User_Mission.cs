/// <summary>
/// Stores a public mission id and star byte, plus a private 20-slot star array that is read and
/// written by index; any index outside 0 to 19 throws IndexOutOfRangeException.
/// </summary>
public class User_Mission : UnityEngine.MonoBehaviour
{
	public int id;

	public int mission_id;

	public byte mission_star;

	private int user_mission_id;

	private int[] user_mission_star = new int[20];

	public User_Mission()
	{
	}

	public int Get_id()
	{
		return this.user_mission_id;
	}

	public int Get_mission_star(int mission)
	{
		return this.user_mission_star[mission];
	}

	public void Set_mission_star(int mission, int star)
	{
		this.user_mission_star[mission] = star;
	}
}
