/// <summary>
/// Plain record of one entry of a MissionBox, tied to it by box_id.
/// </summary>
public class MissionBox_Gold : UnityEngine.MonoBehaviour
{
	public int id;

	public int box_id;

	public int type;

	public int It_id;

	public int num;

	public MissionBox_Gold()
	{
	}
}
