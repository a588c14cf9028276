	
	/// <summary>
	/// Tank states valued 0 to 5; Shoot, not Alive, is the default 0.
	/// </summary>
	public enum TankState {
		Shoot,
		ShootStop,
		Die,
		Resurrection,
		ResurrectionStop,
		Alive
	}
