	/// <summary>
	/// Turret states valued 0 to 3; Alive is the default 0.
	/// </summary>
	public enum GunTurretState {
		Alive,
		Shoot,
		ShootStop,
		Die
	}
