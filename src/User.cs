/// <summary>
/// Plain record of one user's saved state: counts paired with long day or time stamps, and int
/// balances such as medals, money and gold, with no logic.
/// </summary>
public class User : UnityEngine.MonoBehaviour
{
	public int user_id;

	public string player_name;

	public int Sign_Num;

	public long Sign_Day;

	public int Live_MaxMission;

	public int Live_Num;

	public long Live_Day;

	public int user_life;

	public long user_life_time;

	public long user_net_time;

	public int user_reborn_coin;

	public int user_medal;

	public int user_money;

	public int user_gold;

	public int buy_golds;

	public int sign_days;

	public User()
	{
	}
}
