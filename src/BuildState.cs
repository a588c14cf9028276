	
	/// <summary>
	/// Destroy stages valued 1 to 5; no member equals the default 0.
	/// </summary>
	public enum BuildState {
		OneDestroy = 1,
		TwoDestroy = 2,
		ThreeDestroy = 3,
		FourDestroy = 4,
		FiveDestroy = 5
	}
