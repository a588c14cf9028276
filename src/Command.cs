using UnityEngine;

public class Command : Tank {
	public int Command_kind;
	// Use this for initialization
	void Start () {
		// Life is reset to its starting value at spawn.
		tank_life=tank_life_0;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		UpdateMove();
		
		
		// Dead is called on every frame while life stays at zero or below.
		if(tank_life<=0)
		{
			Dead();
		}
		
	}
}
