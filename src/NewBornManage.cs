/*
 * Holds the sixteen spawn points of the loaded map: slots 0-7 for side A and slots 8-15 for side
 * B, collected by NewBorn_Place_Get from a map root's children. Each Get_ method draws a random
 * slot in its range and, if that slot's NewBorn is taken, steps to the next free one, wrapping
 * within the range. The map root must be registered before any of these methods is called.
 */
using UnityEngine;

public class NewBornManage : MonoBehaviour {

	public static NewBornManage Instance;
	public NewBorn[] NewBorn_Place = new NewBorn[16];

	public Transform NewBornS;

	public Transform BOSS_OPEN;
	public Transform BOSS_BORN;

	public Transform BuildA001;
	public Transform BuildB001;

	public bool NewBorn_Team;
	public bool NewBorn_OK;
	
	void Awake () {
		Instance = this;
	}

	void Update () {
	
	}

	/// <summary>
	/// Looks up the children NewBornA1-A8 and NewBornB1-B8 by name; the boss points and the two
	/// buildings are optional and stay unchanged when their child is absent.
	/// </summary>
	public void NewBorn_Place_Get(Transform newborns)
	{
		NewBornS = newborns;

		for(int i=0;i<8;i++)
		{
			int nb = i+1;
			NewBorn_Place[i] = NewBornS.transform.FindChild("NewBornA"+nb).transform.GetComponent<NewBorn>();
		}
		for(int i=8;i<16;i++)
		{
			int nb = i-7;
			NewBorn_Place[i] = NewBornS.transform.FindChild("NewBornB"+nb).transform.GetComponent<NewBorn>();
		}

		if(NewBornS.transform.FindChild("Boss_Open"))
		{
			BOSS_OPEN = NewBornS.transform.FindChild("Boss_Open").transform;
		}

		if(NewBornS.transform.FindChild("Boss_Born"))
		{
			BOSS_BORN = NewBornS.transform.FindChild("Boss_Born").transform;
		}

		if(NewBornS.transform.FindChild("BuildA001_0"))
		{
			BuildA001 = NewBornS.transform.FindChild("BuildA001_0").transform.FindChild("BuildA001");
		}

		if(NewBornS.transform.FindChild("BuildB001_0"))
		{
			BuildB001 = NewBornS.transform.FindChild("BuildB001_0").transform.FindChild("BuildB001");
		}

		if(NewBornS!= null)
		{
			NewBorn_OK = true;
		}
	}

	public Vector3 Get_NewBornA_Place()
	{
		// Random.Range(0,8) already yields 0-7, so the Min never changes the value.
		int nb = Mathf.Min(7,Random.Range(0,8));

		if(NewBorn_Place[nb].NewBorn_0)
		{
			return NewBorn_Place[nb].transform.position;
		}
		else
		{
			// Twenty steps cover the eight slots more than twice; if all are taken, it returns the
			// slot it ends on, four past the start, e.g. a start of 6 ends at 2.
			for(int i=0;i<20;i++)
			{
				if(nb>=7)
				{
					nb = 0;
				}
				else
				{
					nb+=1;
				}

				if(NewBorn_Place[nb].NewBorn_0)
				{
					return NewBorn_Place[nb].transform.position;
				}
			}
			return NewBorn_Place[nb].transform.position;
		}

	}

	/// <summary>
	/// The same search over slots 8-15, wrapping from 15 back to 8.
	/// </summary>
	public Vector3 Get_NewBornB_Place()
	{
		int nb = Mathf.Min(15,Random.Range(8,16));
		
		if(NewBorn_Place[nb].NewBorn_0)
		{
			return NewBorn_Place[nb].transform.position;
		}
		else
		{
			for(int i=0;i<20;i++)
			{
				if(nb>=15)
				{
					nb = 8;
				}
				else
				{
					nb+=1;
				}
				
				if(NewBorn_Place[nb].NewBorn_0)
				{
					return NewBorn_Place[nb].transform.position;
				}
			}
			return NewBorn_Place[nb].transform.position;
		}
	}

	public Vector3 Get_NewBornS_Place()
	{
		// Only slots 0-2 are used; when all three are taken it returns the slot it drew.
		int nb = Mathf.Min(15,Random.Range(0,3));
		
		if(NewBorn_Place[nb].NewBorn_0)
		{
			return NewBorn_Place[nb].transform.position;
		}
		else
		{
			for(int i=1;i<3;i++)
			{
				if(NewBorn_Place[(nb+i)%3].NewBorn_0)
				{
					return NewBorn_Place[(nb+i)%3].transform.position;
				}
			}
			return NewBorn_Place[nb].transform.position;
		}
	}
}
