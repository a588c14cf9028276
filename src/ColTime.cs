/// <summary>
/// Holds one timed entry: text fields, start and end times kept both as strings and as floats, and
/// two int-keyed dictionaries of ColTime_Get entries.
/// </summary>
public class ColTime : UnityEngine.MonoBehaviour
{
	public int id;

	public string name;

	public string des;

	public int type;

	public int num;

	public string time_start;

	public float real_time_start;

	public string time_end;

	public float real_time_end;

	public int time_duration;

	public int length;

	public int end_length;

	public System.Collections.Generic.Dictionary<int, ColTime_Get> ColTime_Get_s;

	public System.Collections.Generic.Dictionary<int, ColTime_Get> End_ColTime_Get_s;

	public ColTime()
	{
		// Both dictionaries start out empty, so callers can add to them or look up in them without
		// a null check.
		this.ColTime_Get_s = new System.Collections.Generic.Dictionary<int, ColTime_Get>();
		this.End_ColTime_Get_s = new System.Collections.Generic.Dictionary<int, ColTime_Get>();
	}
}
