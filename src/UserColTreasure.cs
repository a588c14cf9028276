/// <summary>
/// Ties a user to a treasure by id and stores a byte getnum count.
/// </summary>
public class UserColTreasure : UnityEngine.MonoBehaviour
{
	public int id;

	public int treasure_id;

	public int user_id;

	public byte getnum;
}
