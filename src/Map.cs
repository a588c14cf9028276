/*
 * Builds the map grid and base layout at scene start. Start maps the room name in Data to Map_Kind
 * when a Data object exists, and fills a 20×25 grid of world points one unit apart, optionally
 * marking each with a cube. It hides Map_Build_0 entries 2–5 by zeroing their scale. It reads
 * Main's stage kind, which Main sets in its own Start; above 2 it spawns the kind's net and
 * removes Map_Quad and Map_Born.
 */
using UnityEngine;

public class Map : MonoBehaviour {
	public static Map Instance;
	
	public Transform Map_Plane;
	
	public Transform[] Map_Build;
	public Transform[] Map_Tree;
	
	public bool Map_Cube_Bool;
	public Transform Map_Cube;
	
	
	public Transform[] Map_Build_0;
	public Transform[] Map_Net;
	public Transform Map_Quad;
	public Transform Map_Born;
	public int Map_Kind = 2;
	public Player1_0 Map_Player;
	public Vector3 player;
	public Vector3 masser;
	
	/// <summary>
	/// Cell [a,b] sits at x=20.4+a, z=6.9+b; [19,24] is (39.4, 0, 30.9).
	/// </summary>
	public Vector3[,] Main_Map_ZB = new Vector3[20,25];
	
	private Quaternion[] Map_Rotation_1 = new Quaternion[5];
	
	private int[] Map_Range1 = new int[6];
	private int[] Map_Range2 = new int[6];
	// Use this for initialization
	
		void Awake()
	{
		Instance = this;		
	}	
	void Start () {
		if (GameObject.FindGameObjectWithTag("Data"))
		{
			// Room names with no match keep Map_Kind at 2.
			if (Data.Instance.Data_Room_name == "戈壁")
			{
				Map_Kind = 1;
			}
			else if (Data.Instance.Data_Room_name == "草地")
			{
				Map_Kind = 1;
			}
			else if (Data.Instance.Data_Room_name == "雪地")
			{
				Map_Kind = 2;
			}
			else if (Data.Instance.Data_Room_name == "沙漠")
			{
				Map_Kind = 3;
			}
		}

		for (int a = 0; a < 20; a++)
		{
			for (int b = 0; b < 25; b++)
			{
				Main_Map_ZB[a,b] = new Vector3(20.4f + 1 * a,0f,6.9f + 1 * b);
				if (Map_Cube_Bool)
				{
					Instantiate(Map_Cube, Main_Map_ZB[a,b], Map_Cube.rotation);
				}
			}
		}
		
		for (int a = 0; a < 6; a++)
		{
			Map_Range1[a] = Random.Range(0,5);
			Map_Range2[a] = Random.Range(0,3);
		}
		for (int a = 0; a < 6; a++)
		{
			if (a == 0 || a == 1)
			{
				continue;
			}
			Map_Build_0[a].localScale = new Vector3(0,0,0);
		}
		
		Map_Rotation_1[0] = new Quaternion(0,0,0,0);
		Map_Rotation_1[1] = new Quaternion(0,0,0,0);
		Map_Rotation_1[2] = new Quaternion(0,0,0,0);
		Map_Rotation_1[3] = new Quaternion(0,0,0,0);
		
		if (Main.Instance.Main_Stage_Kind > 2)
		{
			// Kinds 1–3 pick Map_Net[0..2], each placed at (30,0,20) with Map_Net[1]'s rotation.
			switch (Map_Kind)
			{
				case 1 :
				Instantiate(Map_Net[0], new Vector3(30,0,20), Map_Net[1].rotation);
				break;
				case 2 :
				Instantiate(Map_Net[1], new Vector3(30,0,20), Map_Net[1].rotation);
				break;
				case 3 :
				Instantiate(Map_Net[2], new Vector3(30,0,20), Map_Net[1].rotation);
				break;
			}
			Destroy(Map_Quad.gameObject);
			Destroy(Map_Born.gameObject);
		}
				}
}
