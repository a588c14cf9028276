	
	/// <summary>
	/// Two states; Nothing is 0 and so the default, Boom is 1.
	/// </summary>
	public enum CanState {
		Nothing,
		Boom
	}
