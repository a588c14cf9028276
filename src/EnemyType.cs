	
	/// <summary>
	/// Four enemy kinds valued 0 to 3; NormalEnemy is the default.
	/// </summary>
	public enum EnemyType {
		NormalEnemy,
		GoldEnemy,
		EnergyEnemy,
		PartsEnemy
	}
