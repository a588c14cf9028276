using UnityEngine;

/// <summary>
/// The pause button of the battle HUD: a click opens the pause and exit dialog (ExitGame), which
/// stops time in story missions. The tutorial and the result screen remove the button.
/// </summary>
public class PauseGame : MonoBehaviour {
	public static PauseGame Instance;

	void Awake()
	{
		Instance = this;
	}

	void OnClick()
	{
		// Time already stopped means the dialog is open.
		if (Time.timeScale == 1 && ExitGame.Instance != null)
		{
			ExitGame.Instance.OpenExitGame();
		}
	}
}
