/// <summary>
/// Steps of the survival guide, passed to Servival_Guider.openGuider: 0 the briefing before a
/// stage (joystick off until "next"), 1 the stage cleared.
/// </summary>
public static class IntroGuide {
	public const int OpenJoystick = 0;
	public const int CloseJoystick = 1;
}
