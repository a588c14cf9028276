/// <summary>
/// Describes one treasure group with an id range and a box list that the constructor creates empty.
/// </summary>
public class ColTreasure : UnityEngine.MonoBehaviour
{
	public int id;

	public string name;

	public string des;

	public int id_first;

	public int id_last;

	public System.Collections.ArrayList boxs;

	public ColTreasure()
	{
		this.boxs = new System.Collections.ArrayList();
	}
}
