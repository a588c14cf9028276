/// <summary>
/// Plain record of one item inside a box, tied to that box by box_id.
/// </summary>
public class ColTreasureBoxIt : UnityEngine.MonoBehaviour
{
	public int id;

	public int box_id;

	public int type;

	public int it_id;

	public int num;
}
