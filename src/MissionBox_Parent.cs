/// <summary>
/// Groups MissionBox entries under one named parent with first and last ids and a length; the
/// dictionary starts out empty.
/// </summary>
public class MissionBox_Parent : UnityEngine.MonoBehaviour
{
	public int id;

	public string Name;

	public string Des;

	public int first_id;

	public int last_id;

	public int length;

	public System.Collections.Generic.Dictionary<int, MissionBox> MissionBox_s;

	public MissionBox_Parent()
	{
		this.MissionBox_s = new System.Collections.Generic.Dictionary<int, MissionBox>();
	}
}
