/// <summary>
/// Three states valued 0 to 2; Nothing is the default 0.
/// </summary>
public enum TreeState {
	Nothing,
	Down,
	Destroy
}
