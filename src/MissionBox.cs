/// <summary>
/// One mission box, tied to its parent by F_id, with a star value and an int-keyed dictionary of
/// MissionBox_Gold entries that starts empty.
/// </summary>
public class MissionBox : UnityEngine.MonoBehaviour
{
	public int id;

	public int F_id;

	public int Star;

	public int length;

	public System.Collections.Generic.Dictionary<int, MissionBox_Gold> MissionBox_Gold_s;

	public MissionBox()
	{
		this.MissionBox_Gold_s = new System.Collections.Generic.Dictionary<int, MissionBox_Gold>();
	}
}
