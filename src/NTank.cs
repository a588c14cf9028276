/// <summary>
/// Plain record of one tank kind: a name, a byte type, five lock values and five price values, with
/// no logic.
/// </summary>
public class NTank : UnityEngine.MonoBehaviour
{
	public int id;

	public string tank_name;

	public byte type;

	public int lock_0;

	public int lock_1;

	public int lock_2;

	public int lock_3;

	public int lock_4;

	public int price;

	public int price_1;

	public int price_2;

	public int price_3;

	public int price_4;

	public NTank()
	{
	}
}
