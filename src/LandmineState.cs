/// <summary>
/// Two states; Nothing is 0 and so the default value.
/// </summary>
public enum LandmineState {
	Nothing,
	Boom
}
