/// <summary>
/// One treasure box with a star value, tied to its group by f_id, holding an item list that starts
/// empty.
/// </summary>
public class ColTreasureBox : UnityEngine.MonoBehaviour
{
	public int id;

	public int f_id;

	public int star;

	public System.Collections.ArrayList box_its;

	public ColTreasureBox()
	{
		this.box_its = new System.Collections.ArrayList();
	}
}
