/// <summary>
/// Plain record of one owned tank: tank id, grade, experience, state, and four bar values with a
/// byte count.
/// </summary>
public class User_Tank : UnityEngine.MonoBehaviour
{
	public int id;

	public int tank_id;

	public int grade;

	public int exp;

	public int state;

	public byte barnum;

	public int bar1;

	public int bar2;

	public int bar3;

	public int bar4;

	public User_Tank()
	{
	}
}
